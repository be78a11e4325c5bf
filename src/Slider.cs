/*
 * Drives an on-screen power bar from vertical drag. While the mouse button is held, the cursor's
 * world y is clamped to -0.7..1.6, and k maps that range to 0..1. The UIWidget mask's height and
 * colour follow k. Update only runs this when the game is not paused and TimeCounter has started
 * the level timer.
 */
using UnityEngine;

public class Slider : MonoBehaviour
{



    public GameObject sliderMask;
    public GameObject gameController;
    private PauseController pauseCtrl;
    private Vector3 screenVal;
    private Vector3 mousePos;
    private TimeCounter timeCounter;
    private UIWidget slMaskWidget;

    public Slider()
    {

    }

    private float totalLength
    {
        get
        {
            return 2.3f;
        }
    }

    private float positiveYval
    {
        get
        {
            return 1.6f;
        }
    }

    /// <summary>
    /// k = 1 - (1.6 - y) / 2.3. So y = -0.7 gives 0, y = 1.6 gives 1 and y = 0.45 gives 0.5, a mask
    /// height of 49.
    /// </summary>
    private float k
    {
        get
        {
            float p = positiveYval - screenVal.y;
            float k = 1 - (p / totalLength);
            return k;
        }

    }


    void Start()
    {
        timeCounter = transform.GetComponent<TimeCounter>();
        screenVal = new Vector3(0, -0.7f, 4.5f);
        slMaskWidget = sliderMask.GetComponent<UIWidget>();
        pauseCtrl = gameController.GetComponent<PauseController>();
    }

    void SlidderValueCalc()
    {

        if (Input.GetMouseButton(0))
        {
            mousePos = Input.mousePosition;
            screenVal = Camera.main.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, 4.5f));
            float yVal;
            if (screenVal.y < -0.7f)
            {
                yVal = -0.7f;
            }
            else if (screenVal.y > 1.6f)
            {
                yVal = 1.6f;
            }
            else
            {
                yVal = screenVal.y;
            }

            screenVal = new Vector3(screenVal.x, yVal, screenVal.z);
        }
        slMaskWidget.height = Mathf.FloorToInt(99 * k);

        // Each Lerp uses t = k. The middle band sits 70–90% of the way from yellow to green, and
        // above 0.9 the colour shades from yellow toward red.
        if (k < 0.7f)
        {
            slMaskWidget.color = Color.Lerp(Color.red, Color.yellow, k);
        }
        else if (k >= 0.7f && k <= 0.9f)
        {
            slMaskWidget.color = Color.Lerp(Color.yellow, Color.green, k);
        }
        else if (k > 0.9f && k <= 1f)
        {
            slMaskWidget.color = Color.Lerp(Color.yellow, Color.red, k);
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Height and colour were already set this call, so the drop to k = 0 shows on the next
            // call.
            screenVal.y = -0.7f;
        }
    }



    private void Update()
    {
        if (pauseCtrl.pauseOn == false && timeCounter.startLvlTimeCount == true)
        {
            SlidderValueCalc();
        }
    }
}
