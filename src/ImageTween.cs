/*
 * Cycles an Image through twelve team sprites while enabled, swapping every 0.2 seconds, so a full
 * pass takes 2.4 seconds and then repeats. GetTeamShortName turns a team number into the sprite
 * name looked up in GUIControl.storeSprites.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImageTween : MonoBehaviour {

    int i = 1;

    public string GetTeamShortName(int t)
    {
        switch(t) {
            case 1: return "HYD";
            case 2: return "SA";
            case 3: return "ENG";
            case 4: return "IND";
            case 5: return "AUS";
            case 6: return "BAN";
            case 7: return "NZ";
            case 8: return "CHE";
            case 9: return "NAM";
            case 10: return "KOL";
            case 11: return "UAE";
            case 12: return "PUN";
        }
        // Numbers outside 1 to 12 fall back to "IND".
        return "IND";
    }

    void OnEnable()
    {
        i = 1;
        StartCoroutine(ChangeTeam());
    }

    IEnumerator ChangeTeam()
    {
        int i = 1;
        while(i <= 12) {
            string nm = GetTeamShortName(i);
            List<Sprite> list = GUIControl.storeSprites;
            for(int j = 0; j < list.Count; j++) {
                // The first sprite whose name matches is used; with no match the image keeps its
                // previous sprite.
                if(list[j].name == nm) {
                    GetComponent<Image>().sprite = list[j];
                    break;
                }
            }
            // Setting i to 0 before the increment sends 12 back to 1, so the loop runs as long as
            // the object stays enabled.
            if(i >= 12) {
                i = 0;
            }
            yield return new WaitForSeconds(0.2f);
            i++;
        }
    }
}
