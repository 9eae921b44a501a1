/*
 * Test-scene controller. A left click sends this object's NavMeshAgent to the point hit by a ray
 * from the main camera, and LateUpdate places the main camera on an orbit around the object every
 * frame. Holding the right mouse button, tracked in Update, lets mouse movement change the orbit
 * angles. The scroll wheel changes the distance, and F5 and F6 set the motion blur amount to 0 and
 * 0.8.
 */
using UnityEngine;

public class MapTestSceneMain : MonoBehaviour
{
    public static MapTestSceneMain Instance;


    private float _y = 30.0f;
    private float _x = 0.0f;

    /// <summary>
    /// The camera's offset along its local forward axis, kept between -30 and -2 by the scroll
    /// handling.
    /// </summary>
    private float _zoom = -8.0f;

    //鼠标右击事件
    private bool onRightButtonDown;

    private NavMeshAgent _navMeshAgent;

    void Awake()
    {
        SystemSaveType.Create(eSystemOption.TestOptionDisable);
        Instance = this;
        _navMeshAgent = gameObject.GetComponent<NavMeshAgent>();
    }

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
                _navMeshAgent.destination = hit.point;
        }

        if (Input.GetMouseButtonDown(1))
        {
            onRightButtonDown = true;
        }

        if (Input.GetMouseButtonUp(1))
        {
            onRightButtonDown = false;
        }
        
        if (Input.GetKeyUp(KeyCode.F5))
        {
            MotionBlur.Instance.blurAmount = 0.0f;
        }
        if (Input.GetKeyUp(KeyCode.F6))
        {
            MotionBlur.Instance.blurAmount = 0.8f;
        }
    }

    void LateUpdate()
    {
        // Each scroll event moves the camera by exactly one unit, however large the axis value is.
        if (Input.GetAxis("Mouse ScrollWheel") < 0)
        {
            Debug.Log("w down");
            _zoom -= 1.0f;

            if (_zoom < -30)
                _zoom = -30;
        }

        if (Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            Debug.Log("w up");
            _zoom += 1.0f;

            if (_zoom > -2)
                _zoom = -2;
        }

        if (onRightButtonDown == true)
        {
				// Horizontal speed is 250*0.02 = 5 degrees per axis unit and vertical speed is
				// 120*0.02 = 2.4; pitch is then clamped to the range 5 to 50 degrees.
				_x += Input.GetAxis("Mouse X") * 250 * 0.02f;
       		 	_y -= Input.GetAxis("Mouse Y") * 120 * 0.02f;

        		if (_y > 50)
            		_y = 50;

        		if (_y<5)
            		_y = 5;

			Quaternion rotation = Quaternion.Euler(_y, _x, 0);
			// Example: with _x=0, _y=30 and _zoom=-8, the offset (0,0,-8) rotates to about
			// (0,4,-6.93), so after the extra +1 the camera sits 5 units above and 6.93 units
			// behind the object.
			Vector3 position = rotation * new Vector3(0.0f, 0.0f, _zoom) + gameObject.transform.position;

			position.y += 1;

			Camera.main.transform.rotation = rotation;
			Camera.main.transform.position = position;
        }
		else {
			// Same placement without changing the angles, so the camera keeps following the moving
			// object while the button is up.
			Quaternion rotation = Quaternion.Euler(_y, _x, 0);
			Vector3 position = rotation * new Vector3(0.0f, 0.0f, _zoom) + gameObject.transform.position;
			
			position.y += 1;
			
			Camera.main.transform.rotation = rotation;
			Camera.main.transform.position = position;
		}
    }
}
