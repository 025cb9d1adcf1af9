/*
 * Each frame, reads drag input from a touch region and passes its direction to the attached
 * gunCtrl for aiming; a shoot request fires whichever of two named weapon objects is found in the
 * scene.
 */
using UnityEngine;

[RequireComponent(typeof(gunCtrl))]
public class FPSInputController : MonoBehaviour

{
    public static bool isShoot = false;
    private GunHanddle gunHanddle;
    private gunCtrl FPSmotor;
    private TouchScreenVal touchMove, touchAim, touchShoot, touchZoom;
    public Touch touch;
    public static bool zoomactive = false;

    void Start()
    {
        zoomactive = false;
        Application.targetFrameRate = 60;

        // The region starts at the screen origin and covers 80% of width and height, e.g. 1536x864
        // on a 1920x1080 screen.
        touchAim = new TouchScreenVal(new Rect(0, 0, Screen.width * 0.8f, Screen.height * 0.8f));
    }

    void Awake()
    {
        FPSmotor = GetComponent<gunCtrl>();
        gunHanddle = GetComponent<GunHanddle>();
    }

    void Update()
    {
        FPSmotor.Holdbreath(0.0f);
        Vector2 touchAimDir = touchAim.OnDragDirection(true);
        FPSmotor.Aim(touchAimDir);
    }


    public void Is_shooitng(bool is_shoot)
    {
        if (is_shoot == true)
        {

            // MP5KA4 is checked first, so if both weapons exist only it fires, and only it sets
            // isShoot.
            if (GameObject.Find("MP5KA4"))
            {
                GameObject.Find("MP5KA4").SendMessage("machineGunFire");
                isShoot = true;
            }
            else if (GameObject.Find("RPG"))
            {
                GameObject.Find("RPG").SendMessage("grenadeLauncherFIre");
            }

        }
    }
}
