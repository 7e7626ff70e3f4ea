using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HUDperfectScript : MonoBehaviour
{
    private Sequence seq;

    private Vector3 FinalPos;

    private Vector3 ScreenPos;

    private Vector3 ScreenPos1;

    public Transform perfectTextMesh;

    /// <summary>
    /// Raises the meter first, then hides this text and sets it to a quarter of the width and 60%
    /// of the height, e.g. (270, 1152) on 1080x1920.
    /// </summary>
    private void First()
    {
        MeterUIscript.instance.ChangeCount();

        gameObject.SetActive(false);
        transform.position = new Vector3(Screen.width * 0.25f, Screen.height * 0.6f, 0);
        
        transform.GetComponent<Text>().DOFade(1f, 0.2f);
    }

}
