/*
 * Drives an on-screen joystick knob and writes its offset to registered cross-platform virtual
 * axes. Dragging moves the knob from its start position, limited to MovementRange and never below
 * the start. While the pointer is held and the alien lives, Update fires every frame. During
 * drags, input from the "Horizontal_2"/"Vertical_2" axes nudges two pistol bones. OnEnable
 * registers the axes and OnDisable removes them, and releasing the pointer recentres the knob, the
 * bones and the axes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class MyJoySticks : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        public enum AxisOption
        {
            // Options for which axes to use
            Both, // Use both
            OnlyHorizontal, // Only horizontal
            OnlyVertical // Only vertical
        }

        /// <summary>
        /// Maximum knob distance from its start, and also the divisor that scales that offset into
        /// axis values.
        /// </summary>
        public int MovementRange = 100;
        public AxisOption axesToUse = AxisOption.Both; // The options for the axes that the still will use
        public string horizontalAxisName = "Horizontal"; // The name given to the horizontal axis for the cross platform input
        public string verticalAxisName = "Vertical"; // The name given to the vertical axis for the cross platform input

        private Vector2 RightStickInput;

        private Transform RightIK;
        private Vector3 RightIKStartPos;

        private Transform LeftIK;
        private Vector3 LeftIKStartPos;

        bool PointerDown;

        private Vector3 m_StartPos;
        private bool m_UseX; // Toggle for using the x axis
        private bool m_UseY; // Toggle for using the Y axis
        private CrossPlatformInputManager.VirtualAxis m_HorizontalVirtualAxis; // Reference to the joystick in the cross platform input
        private CrossPlatformInputManager.VirtualAxis m_VerticalVirtualAxis; // Reference to the joystick in the cross platform input

        Human_Manager instance;

        void OnEnable()
        {
            CreateVirtualAxes();
        }

        void Start()
        {
            instance = Human_Manager.manager;
            m_StartPos = transform.position;

            // Both bone names must exist in the scene, or Find returns null and this line throws.
            RightIK = GameObject.Find("RightPistolBone").transform;
            RightIKStartPos = RightIK.localPosition;

            LeftIK = GameObject.Find("LeftPistolBone").transform;
            LeftIKStartPos = LeftIK.localPosition;
        }

        void FixedUpdate()
        {
            // These values are used only in OnDrag, to offset the pistol bones.
            RightStickInput.x = CrossPlatformInputManager.GetAxis("Horizontal_2");
            RightStickInput.y = CrossPlatformInputManager.GetAxis("Vertical_2");
        }

        void Update()
        {
            if (PointerDown && instance.AlienAlive == true)
            {
                    Human_Manager.manager.AlienFire();
            }
        }

        public void UpdateVirtualAxes(Vector3 value)
        {
            // The net output on each axis is (value - start) / MovementRange: a knob 50 units
            // right of start with range 100 sends 0.5 horizontally.
            var delta = m_StartPos - value;
            delta.y = -delta.y;
            delta /= MovementRange;
            if (m_UseX)
            {
                m_HorizontalVirtualAxis.Update(-delta.x);
            }

            if (m_UseY)
            {
                m_VerticalVirtualAxis.Update(delta.y);
            }
        }


        void CreateVirtualAxes()
        {
            // set axes to use
            m_UseX = (axesToUse == AxisOption.Both || axesToUse == AxisOption.OnlyHorizontal);
            m_UseY = (axesToUse == AxisOption.Both || axesToUse == AxisOption.OnlyVertical);

            // create new axes based on axes to use
            if (m_UseX)
            {
                m_HorizontalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(horizontalAxisName);
                CrossPlatformInputManager.RegisterVirtualAxis(m_HorizontalVirtualAxis);
            }
            if (m_UseY)
            {
                m_VerticalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(verticalAxisName);
                CrossPlatformInputManager.RegisterVirtualAxis(m_VerticalVirtualAxis);
            }
        }


        public void OnDrag(PointerEventData data)
        {
            Vector3 newPos = Vector3.zero;

            // When the alien is dead, both offsets stay zero, so the knob snaps to start and the
            // axes report 0.
            if (m_UseX && Human_Manager.manager.AlienAlive == true)
            {
                int delta = (int)(data.position.x - m_StartPos.x);
                newPos.x = delta;
            }

            if (m_UseY && Human_Manager.manager.AlienAlive == true)
            {
                int delta = (int)(data.position.y - m_StartPos.y);
                newPos.y = delta;
            }

            // Mathf.Sign gives -1 only for negative values, so any downward drag is dropped and
            // vertical output stays between 0 and 1.
            if(Mathf.Sign(newPos.y) == -1)
            {
                newPos.y = 0f;
            }

            // Clamping the combined vector keeps the knob inside a circle of radius MovementRange.
            transform.position = Vector3.ClampMagnitude(newPos, MovementRange) + m_StartPos;
            // Clamping to length 1 keeps each bone within one local unit of its rest position.
            RightIK.localPosition = (Vector3)Vector2.ClampMagnitude(RightStickInput, 1f) + RightIKStartPos;
            LeftIK.localPosition = (Vector3)Vector2.ClampMagnitude(RightStickInput, 1f) + LeftIKStartPos;
            UpdateVirtualAxes(transform.position);
        }


        public void OnPointerUp(PointerEventData data)
        {
            transform.position = m_StartPos;
            RightIK.localPosition = RightIKStartPos;
            LeftIK.localPosition = LeftIKStartPos;
            PointerDown = false;
            // Passing the start position sends 0 on both axes.
            UpdateVirtualAxes(m_StartPos);
        }


        public void OnPointerDown(PointerEventData data) 
        {
            PointerDown = true;
        }

        public static float ClampAngle(float angle, float min, float max)
        {
            // Maps any angle into 0 to 360 before clamping; for example, -30 becomes 330.
            angle = Mathf.Abs((angle % 360) + 360) % 360;
            return Mathf.Clamp(angle, min, max);
        }


        void OnDisable()
        {
            // remove the joysticks from the cross platform input
            if (m_UseX)
            {
                m_HorizontalVirtualAxis.Remove();
            }
            if (m_UseY)
            {
                m_VerticalVirtualAxis.Remove();
            }
        }
    }
}
