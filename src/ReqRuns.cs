/*
 * Shows the bowler's current run value in tb, rewriting the text only when the value changes, and
 * times a hit: StartHit stores the start time and HitWicket writes the elapsed seconds into this
 * object's own Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReqRuns : MonoBehaviour
{
    public static ReqRuns instance { get; private set; }
    private Text t;
    public Text tb;

    int reqScore;
    Bowl b;

    float tim;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        b = GameObject.FindGameObjectWithTag("Bowler").GetComponent<Bowl>();
        t = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        int i = b.GetCurrentRuns();
        if (i != reqScore)
        {
            reqScore = i;
            tb.text = "" + reqScore;
        }
    }
    public void StartHit()
    {
        tim = Time.time;
    }
    public void HitWicket()
    {
        tim = Time.time - tim;
        t.text = "" + tim;
    }
}
