/*
 * Orbits the camera around m_target. Update turns input into yaw m_x, pitch m_y and distance
 * m_distance: one-finger drags and two-finger pinches on Android and iOS, or right-button mouse
 * drags and the scroll wheel on the listed desktop, web and editor players. LateUpdate then places
 * the camera on a sphere around the target from those three values. Start saves the starting
 * angles and distance for InitializeCamera, and OnDisable sets the orbit values the camera resumes
 * from when enabled again.
 */
using UnityEngine;

   namespace Assets.Scripts.Communal
{

    class CameraLookAt : MonoBehaviour
    {
       
        /// <summary>
        /// Current orbit radius from the target. The scroll wheel and the pinch both clamp it to
        /// [m_minDistance, m_maxDistance].
        /// </summary>
        [SerializeField]
        private float m_distance = 8;
      
        [SerializeField]
        private float m_scaleSpeed = 10;
      
        /// <summary>
        /// Degrees per unit of mouse axis are speed times 0.02, so the default 250 turns the yaw 5
        /// degrees per axis unit each frame.
        /// </summary>
        [SerializeField]
        private float m_xSpeed = 250, m_ySpeed = 120;
      
        [SerializeField]
        private float m_maxDistance = 150;
        /// <summary>
        /// Clamp range in degrees: the default yaw spans a full turn either way, and the pitch
        /// stays between -20 and 80.
        /// </summary>
        [SerializeField]
        private float m_xMaxLimit = 360, m_xMinLimit = -360, m_yMinLimit = -20, m_yMaxLimit = 80;
        [SerializeField]
        private Transform m_target;
        [SerializeField]
        private float m_minDistance;
        [SerializeField]
        private float m_x;
        [SerializeField]
        private float m_y;
  
        [SerializeField]
        private bool isRotateX = true;
        [SerializeField]
        private bool isRotateY = true;

        /// <summary>
        /// Touch positions from the previous pinch frame, compared with the current ones to tell a
        /// spread from a squeeze.
        /// </summary>
        private Vector2 oldPosition1;
        private Vector2 oldPosition2;

        /// <summary>
        /// Starting distance and (pitch, yaw, 0) rotation saved in Start and used only by
        /// InitializeCamera.
        /// </summary>
        private float m_initDistance;
        private Vector3 m_initRotation;
        // Use this for initialization
        void Start()
        {

            Vector3 angles = transform.eulerAngles;//欧拉角表示旋转
            // Euler y is the yaw and x is the pitch, matching how LateUpdate rebuilds the rotation
            // as Euler(m_y, m_x, 0).
            m_x = angles.y;
            m_y = angles.x;
            m_initDistance = m_distance;
            m_initRotation = new Vector3(m_y, m_x, 0);
            // Keeps the range valid: a negative minimum becomes 0.001, and a maximum not above the
            // minimum is pushed 0.1 past it, e.g. min 5, max 3 gives max 5.1.
            if (m_minDistance < 0)
            {
                m_minDistance = 0.001f;
                Debug.LogError("最小距离不能小于0！");
            }
            if (m_minDistance >= m_maxDistance)
            {
                m_maxDistance = m_minDistance + 0.1f;
                Debug.LogError("最大距离不能小于最小距离！");
            }
            // Stops physics from turning the camera, so only LateUpdate sets its rotation.
            if (GetComponent<Rigidbody>())
            {
                GetComponent<Rigidbody>().freezeRotation = true;
            }
        }
        // Update is called once per frame
        void Update()
        {

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                //安卓平台用手指处理相应
                if (Input.touchCount == 1)
                {//一只手指
                    // A one-finger drag is read through the Mouse X/Y axes and scaled exactly as
                    // in the desktop branch.
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {//在屏幕上滑动
                        if (isRotateY)
                        {
                            // m_y moves opposite to the vertical axis, then is wrapped and clamped
                            // to the pitch limits.
                            m_y -= Input.GetAxis("Mouse Y") * m_ySpeed * 0.02f;
                            m_y = ClampAngle(m_y, m_yMinLimit, m_yMaxLimit);
                        }
                        if (isRotateX)
                        {
                            m_x += Input.GetAxis("Mouse X") * m_xSpeed * 0.02f;
                            m_x = ClampAngle(m_x, m_xMinLimit, m_xMaxLimit);
                        }
                    }
                }
                else if (Input.touchCount > 1)
                {
                    // Only the first two fingers are read. When the second finger lands, its
                    // points become the baseline. Each later frame either of them moves, the
                    // distance steps by m_scaleSpeed * 0.25 (2.5 with the default 10): closer if
                    // the spread grew, farther otherwise.
                    if (Input.GetTouch(1).phase == TouchPhase.Began)
                    {
                        oldPosition1 = Input.GetTouch(0).position;
                        oldPosition2 = Input.GetTouch(1).position;
                    }
                    else if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                    {
                        Vector2 newPosition1 = Input.GetTouch(0).position;
                        Vector2 newPosition2 = Input.GetTouch(1).position;
                        if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2))
                        {
                            if (m_distance > m_minDistance)
                            {
                                m_distance -= m_scaleSpeed * 0.25f;
                            }
                        }
                        else
                        {
                            if (m_distance < m_maxDistance)
                            {
                                m_distance += m_scaleSpeed * 0.25f;
                            }
                        }
                        // A step never ends past a limit, so the camera stays in front of the target.
                        m_distance = Mathf.Clamp(m_distance, m_minDistance, m_maxDistance);
                        // This frame's points become the baseline for the next pinch comparison.
                        oldPosition1 = newPosition1;
                        oldPosition2 = newPosition2;
                    }
                }
            }
            else if (Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
            {
                //pc用鼠标滚轮旋转和缩放
                if (Input.GetMouseButton(1))
                {
                    if (isRotateY)
                    {
                        m_y -= Input.GetAxis("Mouse Y") * m_ySpeed * 0.02f;
                        m_y = ClampAngle(m_y, m_yMinLimit, m_yMaxLimit);
                    }
                    if (isRotateX)
                    {
                        m_x += Input.GetAxis("Mouse X") * m_xSpeed * 0.02f;
                        m_x = ClampAngle(m_x, m_xMinLimit, m_xMaxLimit);
                    }
                }

                // Scrolling up reduces the distance, e.g. a scroll of 0.1 with speed 10 moves 1
                // unit closer, and the result is then clamped to the limits.
                m_distance -= Input.GetAxis("Mouse ScrollWheel") * m_scaleSpeed;
                m_distance = Mathf.Clamp(m_distance, m_minDistance, m_maxDistance);
            }
        }
        /// <summary>
        /// Runs after every Update, so the camera is placed from this frame's final angles and
        /// distance.
        /// </summary>
        void LateUpdate()
        {
            if (m_target)
            {
                Quaternion rotation = Quaternion.Euler(m_y, m_x, 0);
                // Puts the camera m_distance behind the target along the rotated forward axis;
                // with both angles 0 and distance 8 it sits at target + (0, 0, -8), facing the
                // target.
                Vector3 position = rotation * new Vector3(0.0F, 0.0F, -m_distance) + m_target.position;

                transform.rotation = rotation;
                transform.position = position;
            }
        }
        /// <summary>
        /// Compares the distance between the two fingers last frame and this frame. It returns true
        /// only if the distance grew, so an unchanged spread counts as a squeeze.
        /// </summary>
        private bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
        {
            //函数传入上一次触摸两点的位置，与本次触摸两点的位置计算出用户的手势  
            float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
            float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
            if (leng1 < leng2)
            {
                //放大手势  
                return true;
            }
            else
            {
                //缩小手势  
                return false;
            }
        }
        /// <summary>
        /// Wraps by at most one turn before clamping, e.g. -370 becomes -10, which lies inside the
        /// default pitch range of -20 to 80.
        /// </summary>
        private float ClampAngle(float angle, float min, float max)
        {
            if (angle < -360)
            {
                angle += 360;
            }
            if (angle > 360)
            {
                angle -= 360;
            }
            return Mathf.Clamp(angle, min, max);
        }
        //归位
        public void InitializeCamera()
        {
            // Rebuilds the starting view from the values saved in Start and needs m_target to be
            // set. The orbit values go back too, so each LateUpdate keeps the camera there.
            m_y = m_initRotation.x;
            m_x = m_initRotation.y;
            m_distance = m_initDistance;
            Quaternion rotation = Quaternion.Euler(m_initRotation);
            Vector3 position = rotation * new Vector3(0.0F, 0.0F, -m_initDistance) + m_target.position;
            transform.rotation = rotation;
            transform.position = position;
        }
        /// <summary>
        /// Reading returns the current distance; writing sets both the current distance and the
        /// saved starting distance.
        /// </summary>
        public float InitDistance
        {
            get
            {
                return m_distance;
            }
            set
            {
                m_distance = value;
                m_initDistance = value;
            }
        }
        public float ScaleSpeed
        {
            get
            {
                return m_scaleSpeed;
            }
            set
            {
                m_scaleSpeed = value;
            }
        }
        /// <summary>
        /// Start does not run again when the component is re-enabled, so pitch 10, yaw 0 and
        /// distance 80 are what the orbit resumes from.
        /// </summary>
        void OnDisable()
        {
            m_y = 10;
            m_x = 0;
            m_distance = 80;
        }
    }
}
