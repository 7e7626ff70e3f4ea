using UnityEngine;
using DG.Tweening;

/*!  \brief      This class is used to access methods of the Main Camera in the game.

 * It controls the following:
- Cameras movement w.r.t to the ball
- Summoning player moving towards ball to bowl
- Zooming towards TVs after run is scored and restoring game camera when run is complete
- Makes "SIDDHU" hit the screen towards the player when a six is hit
*/
public class CameraScript : MonoBehaviour, ICamera
{
    /*! Ball Object which is being followed by the camera*/
    private BallControl ball;            //Jugaad because ball transform was not availble Initially

    /*! Camera State*/
    public string state = "zoomIn";
    /// <summary>
    /// Distance of the ball from the world origin, recomputed each frame while following; only read
    /// inside MoveCamera.
    /// </summary>
    private float dist;
    public float zoomRotationSpeed;
    public float zoomSpeed;
    /// <summary>
    /// Largest ball distance seen during the current follow; cleared by every zoom and by the ball
    /// leaving the trigger, so the camera only climbs during one delivery.
    /// </summary>
    private float maxY;
    public Vector3 initialPosition;
    public float moveSpeed;
    private Vector3 B;

    public float fieldHalfWidth = 15;
    public float fieldHalfHeight = 15;
    /// <summary>
    /// Half of the camera's vertical field of view in degrees, set in Start and used to estimate
    /// how much ground the view covers.
    /// </summary>
    public float angle;

    private Bowl bowler;
    public bool gameOver;

    public GameObject Siddhu;

    public GameObject PauseButton;
    public GameObject sixMeter;
    private ICameraMoveable movementControl;
    IBowler baller;
    IWicketKeeper keeper;

    private bool _overthrowfollow;

    void Start()
    {
        // Start looks these objects up once by tag, so each tag must exist in the scene before
        // this runs or the lookups throw.
        ball = GameObject.FindGameObjectWithTag("Ball").GetComponent<BallControl>();
        bowler = GameObject.FindGameObjectWithTag("Bowler").GetComponent<Bowl>();
        angle = GetComponent<Camera>().fieldOfView;
        angle /= 2;
        movementControl = GetComponent<ICameraMoveable>();
        baller = GameObject.FindGameObjectWithTag("Bowlerr").GetComponent<IBowler>();
        keeper = GameObject.FindGameObjectWithTag("Keeper").GetComponent<IWicketKeeper>();

    }

    /*!  \brief   This method checks wether the camera is at initial position or not.
     * \param   No parameters

* This method checks if the camera is at Initial position or not.
*/
    public bool IsAtInitialPos()
    {
        if (transform.position == initialPosition)
            return true;
        return false;
    }

    /*!  \brief   This method gets the position of Camera.
    * \param   No parameters

* This method returns the position of Camera.
* */
    public Vector3 GetPosition()
    {
        return transform.position;
    }

    void Update ()
    {
        // Runs every frame, but MoveCamera does nothing unless the state is "follow".
        MoveCamera(ball.getPos());
    }

    /*!  \brief   This method starts following of Camera.
    * \param   No parameters

* This method starts following of Camera toward the ball.
* */
    public void StartFollowing()
    {
        state = "follow";
        movementControl.StopNow();
    }

    /*!  \brief   This method zooms in the camera towards the score board, when a batsman hits a six.
    * \param   b A callback function that is passed from other classes, and is called when the zooming is done.

* This method zooms in the camera towards the score board, when a batsman hits a six or one of the requirements of the score panel is met.
* \sa StartZoomingToPitch
* */
    public void StartZoomingToScore(callback b)
    {
        maxY = 0;
        state = "zoomToScore";
        _overthrowfollow = false;
        // When movementControl is missing, the state flags above are still changed but no
        // movement, fielder reset or UI change happens.
        if (movementControl == null)
            return;
        movementControl.SetSpeed(zoomSpeed);
        // The zoom-to-score target is a fixed world point with zero rotation, so the camera faces
        // straight ahead at the scoreboard.
        movementControl.MoveTo(new Vector3(0, 6.16f, 6.85f));
        movementControl.SetRotSpeed(zoomRotationSpeed);
        // The callback b is attached only to the rotation, so it fires when the turn ends and not
        // when the move ends.
        movementControl.RotateTo(new Vector3(0, 0, 0), b);
        keeper.GoBackToKeeping();
        baller.GoBackToRunUp();
        sixMeter.SetActive(false);
        if (!TutorialControl.instance.IsTutorial())
            PauseButton.transform.DOMoveX(Screen.width + Screen.width * 0.1f, 0.5f);
    }

    /*!  \brief   This method zooms out the camera to return back to the default state.
    * \param   No parameters

* This method zooms out the camera to return back to the default state.
* \sa StartZoomingToScore
* \sa ZoomedToPitch
* */
    public void StartZoomingToPitch()
    {
        maxY = 0;
        state = "zoomToPitch";
        _overthrowfollow = false;
        movementControl.SetSpeed(zoomSpeed);
        movementControl.MoveTo(new Vector3(0, 6.3f, -0.38f));
        movementControl.SetRotSpeed(zoomRotationSpeed);
        // ZoomedToPitch runs when the rotation back to 85 degrees ends, which is what queues the
        // next delivery.
        movementControl.RotateTo(new Vector3(85, 0, 0), new callback(ZoomedToPitch));
        SoundControl.instance.VolumeUp();
        sixMeter.SetActive(true);
        if (!TutorialControl.instance.IsTutorial())
        {
            PauseButton.SetActive(true);
            // Brings the pause button back on screen at 93.5% of the width; with a width of 1000
            // that is x = 935.
            PauseButton.transform.DOMoveX(Screen.width * 0.935f, 0.5f);
        }
    }

    /*!  \brief   This method zooms to the pitch, after the required zooming is done by the camera.
    * \param   No parameters

* This method performs the actions after the required zooming is done, namely starts the next ball.
* \sa StartZoomingToPitch
* */
    public void ZoomedToPitch()
    {
        _overthrowfollow = false;
        TutorialControl.instance.CameraZoomedToPitch();
        // A new ball starts only while the game state is GAME_PLAY; in any other state the
        // zoom just ends.
        if (GST.instance.CurrentState != GST.GAME_PLAY)
            return;
        // The next delivery starts after a 0.1 s delay. Invoke finds StartBALL by its name string,
        // so renaming the method breaks this call.
        Invoke("StartBALL", 0.1f);
    }

    private void StartBALL()
    {
        baller.StartBowling();
        keeper.GoBackToKeeping();
    }

    /*!  \brief   This method stops the following of camera.
    * \param   No parameters

* This method stops the following of camera.
* */
    public void DontFollow()
    {
        state = "dontFollow";
    }

    /*!  \brief   This method zooms the camera towards the ball.
    * \param   No parameters

* This method zooms the camera towards the ball. It is used so that camera catches up with the ball incase of overthrows.
* */
    public void TempZooming()
    {
        maxY = 0;
        _overthrowfollow = true;
        movementControl.SetSpeed(moveSpeed);
        // Climbs to a height of 10 first and switches to "follow" only when the move completes, so
        // the camera catches up to an overthrow before tracking it.
        movementControl.MoveTo(new Vector3(0, 10, -0.38f), new callback(StartFollowing));
        
    }

    /*!  \brief   This method zooms the camera from close / deep into the scene back to the initial state.
    * \param   b  A callback function which is called when the required operation is complete.

* This method zooms the camera back to the initial position from close / deep into the scene back to the initial state.
* \sa ZoomedToPitch
* */
    public void StartZooming(callback b = null)
    {
        maxY = 0;
        // Only "dontFollow" is reset to "zoomIn"; any other state, including "follow", stays as it
        // is.
        if (state == "dontFollow")
            state = "zoomIn";
        movementControl.SetSpeed(moveSpeed);
        if (b == null)
            movementControl.MoveTo(initialPosition, new callback(ZoomedToPitch));
        else
        {
            movementControl.MoveTo(initialPosition, b);
        }
        // The rotation speed of 2 is fixed here and does not use zoomRotationSpeed.
        movementControl.SetRotSpeed(2);//Change this var to increase ROT SPEED
        movementControl.RotateTo(new Vector3(85, 0, 0));
    }

    /*!  \brief   This method is used to move the camera ALONG with the ball.
    * \param   ballPos  Ball position(?)

* This method is used to move the camera ALONG with the ball.
* */
    public void MoveCamera(Vector3 ballPos)
    {
        if (state == "follow")
        {
            // maxY only grows, so the camera keeps rising as the ball goes farther and never drops
            // back until a zoom clears it.
            dist = Vector3.Distance(ballPos, Vector3.zero);
            if (maxY < dist)
                maxY = dist;
            // The camera follows at half the ball's x and z. Example: for a ball at (6, 0, 8) the
            // distance is 10, so with an initial position of (0, 5, -2) the target is (3, 16, 2).
            Vector3 newPosition = new Vector3(ballPos.x / 2, maxY + initialPosition.y + Mathf.Abs(ballPos.x / 6), ballPos.z / 2 + initialPosition.z);
            // step is roughly the half-width of ground seen at height y. Example: at y = 16 with a
            // 30 degree half angle, step is about 9.2.
            float step = Mathf.Abs(newPosition.y * Mathf.Tan(angle * Mathf.Deg2Rad));
            if (!_overthrowfollow)
            {
                // The camera stops moving once its visible edge would pass the field's half
                // extents. It checks only the positive x and z sides.
                if (transform.position.x + step < fieldHalfWidth && transform.position.z + step < fieldHalfHeight)
                    transform.position = newPosition;
            }else if (_overthrowfollow)
            {
                if (transform.position.x + step < fieldHalfWidth && transform.position.z + step < fieldHalfHeight)
                    transform.position = Vector3.Slerp(transform.position, newPosition, 3.0f * Time.deltaTime);
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // The ball reaching the camera's trigger counts as a six and stops the camera following.
        if (col.gameObject.tag == "Ball")
        {
            Six();
            DontFollow();
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Ball")
        {
            // gameOver is set when the ball leaves the trigger, which is after Six has already run
            // on entry.
            gameOver = true;
            maxY = 0;
            bowler.ballHitCamera();
        }
    }

    void Six()
    {
        SaveObjectiveData.instance.UpdateSixes(1);
        // A true batsmen side counts the six for the right-handed batsman, and false counts it for
        // the left-handed one.
        if (LevelGenerator.instance.GetBatsmenSide() == true)
            SaveObjectiveData.instance.UpdateRighthandBatsmenSix(1);
        else
            SaveObjectiveData.instance.UpdateLefthandBatsmenSix(1);
        Siddhu.SetActive(true);
        Siddhu.transform.DOMoveY(Screen.height * 0.3f, 1).SetEase(Ease.OutBounce);
        SoundControl.instance.PlayClip(SoundList.SixSiddhu);
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(Siddhu.transform.DORotate(new Vector3(0, 0, 1), 0.3f, RotateMode.Fast));
        mySequence.Append(Siddhu.transform.DORotate(new Vector3(0, 0, -1), 0.3f, RotateMode.Fast));
        // Four loops of the 0.3 s left and right wobble take 2.4 s. The one-second drop-in runs at
        // the same time.
        mySequence.SetLoops(4).OnComplete(Reset);
    }

    void Reset()
    {
        Siddhu.transform.DORotate(new Vector3(0, 0, 0), 0.1f, RotateMode.Fast);
        Siddhu.transform.DOMoveY(-Screen.height, 1);
        // The object is deactivated at once, so the reset tweens above run on an inactive object.
        Siddhu.SetActive(false);
        MeterUIscript.instance.ResetChange();
    }
}
