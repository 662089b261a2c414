/*
 * First-person controller fed by MSP touch input. Each Update first polls MSPControl.Command, then
 * moves the CharacterController from the pad, turns the body for yaw and the camera for pitch from
 * the slide, and offsets the arms and HUD while turning. Start must initialise MSPControl before
 * it reads ScreenSize to size the HUD offsets. OnGUI hands drawing to MSP.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class my_MSP : MonoBehaviour
{
    [SerializeField]
    public MSP MSPControl = new MSP();
    public Transform AxeArms;
    public Transform PlayerCam;

    public float Sensitivity = 1.5f;
    private Vector3 moveDirection = Vector3.zero;
    public float speed = 10;
    public float gravity = 70;
    private CharacterController controller;
    private float rotationY = 0F;
    private float rotationX = 0F;
    private float sensitivityX = 2000;
    private float sensitivityY = 900;
    private float minimumY = -30F;
    private float maximumY = 30F;
    private float originalRotation;
    private Transform myTransform;

    private float AxeXPos;
    private float AxeYPos;
    private float AxeZPos;
    private float AxeYCoef;
    private float ZsmoothVal = 8;
    private float GUIPosX;
    private float GUIPosXMax;
    private float GUIPosY;
    private float GUIPosYMax;
    private float GUIPosY2;
    private float GUIPosY2Max;
    private float InputX;
    private float InputY;
    private float MaxHealth;
    private float MaxClip;
    public Renderer Weapon1R;
    public Renderer Weapon2R;
    public Renderer Arm1R;
    public Renderer Arm2R;
    private float Inclin;
    public LayerMask collisionLayers = -1;
    public virtual void Start()
    {
        MSPControl.InitControl();
        controller = (CharacterController)GetComponent("CharacterController");
        originalRotation = transform.rotation.eulerAngles.y;
        myTransform = transform;
        // Maximum HUD offsets are percentages of screen size. For example, a width of 1920 gives a
        // GUIPosXMax of 28.8.
        GUIPosXMax = 1.5f * MSPControl.ScreenSize.x / 100;
        GUIPosYMax = 1.2f * MSPControl.ScreenSize.y / 100;
        GUIPosY2Max = 6.6f * MSPControl.ScreenSize.y / 100;
        UpdateGUI(GUIComponent.Init);
    }
    public virtual void Update()
    {
        MSPControl.Command();
        MovePlayer();
        RotatePlayer();
        OthersPlayerControl();
    }
    void RotatePlayer()
    {
        // Dividing by DPI makes the same physical swipe turn by the same amount on any screen
        // density. A slide of 10 at Sensitivity 1.5 gives 300 before dividing, so 1 degree at 300
        // DPI.
        InputX = MSPControl.Window2InputSlide.x * (sensitivityX * Sensitivity * 0.01f) / MSPControl.DPI;
        InputY = MSPControl.Window2InputSlide.y * (sensitivityY * Sensitivity * 0.01f) / MSPControl.DPI;
        rotationX += InputX;
        rotationY += InputY;
        // Pitch is clamped to ±30 degrees while yaw keeps accumulating. The Slerp factor of 0.4
        // per frame smooths both toward their targets.
        rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, originalRotation + rotationX, 0), 0.4f);
        PlayerCam.localRotation = Quaternion.Slerp(PlayerCam.localRotation, Quaternion.Euler(-rotationY, 0, 0), 0.4f);
    }
    void MovePlayer()
    {
        // 0.7071 is about 1/√2, so a pad input of (1, 1) moves at the same speed as a straight
        // one.
        float diag = ((MSPControl.Window1InputPad.x != 0) && (MSPControl.Window1InputPad.y != 0)) ? 0.7071f : 1;
        moveDirection = myTransform.TransformDirection(new Vector3(MSPControl.Window1InputPad.x * diag, 0, MSPControl.Window1InputPad.y * diag));
        moveDirection *= speed;
        // moveDirection is rebuilt every frame, so gravity doesn't build up. The downward term is
        // gravity·10·dt and is multiplied by dt again in Move.
        moveDirection.y -= gravity * 10 * Time.smoothDeltaTime;
        controller.Move(moveDirection * Time.smoothDeltaTime);
    }
    void OthersPlayerControl()
    {
        SlideGUIandArms();
    }
    public virtual void OnGUI()
    {
        MSPControl.OnGUIComponents();
    }
    void UpdateGUI(GUIComponent GUICpnt)
    {
    }
    void SlideGUIandArms()
    {
        // Turning faster than 1.5 per frame sets the arm target to ±0.02 and the HUD to
        // ±GUIPosXMax. The target returns to 0 only when input is exactly zero and the arms are
        // near that limit; otherwise it is kept.
        if (InputX < -1.5f && AxeArms.localPosition.x > -0.02f)
        {
            AxeXPos = -0.02f;
            GUIPosX = -GUIPosXMax;
        }
        else if (InputX > 1.5f && AxeArms.localPosition.x < 0.02f)
        {
            AxeXPos = 0.02f;
            GUIPosX = GUIPosXMax;
        }
        else if (InputX == 0 && (AxeArms.localPosition.x > 0.019f || AxeArms.localPosition.x < -0.019f)) GUIPosX = AxeXPos = 0;
        // The vertical thresholds are ±1, and the arm offset has the opposite sign to the HUD
        // offset.
        if (InputY < -1 && AxeArms.localPosition.y > -0.009f)
        {
            AxeYCoef = 0.009f;
            GUIPosY = GUIPosYMax;
        }
        else if (InputY > 1 && AxeArms.localPosition.y < 0.009f)
        {
            AxeYCoef = -0.009f;
            GUIPosY = -GUIPosYMax;
        }
        else if (InputY == 0 && (AxeArms.localPosition.y > 0.008f || AxeArms.localPosition.y < -0.008f)) GUIPosY = AxeYCoef = 0;
        // The arms ease toward the target at 8 per second scaled by deltaTime, and the HUD at 4.
        AxeArms.localPosition = Vector3.Lerp(AxeArms.localPosition, new Vector3(AxeXPos, AxeYPos + AxeYCoef, AxeZPos), Time.deltaTime * ZsmoothVal);
        MSPControl.HUDPosition = Vector2.Lerp(MSPControl.HUDPosition, new Vector2(GUIPosX, -GUIPosY2 + GUIPosY), Time.deltaTime * 4);
        AxeArms.localRotation = Quaternion.Slerp(AxeArms.localRotation, Quaternion.Euler(Inclin, 0, 0), 0.1f);
    }
}
