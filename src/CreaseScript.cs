/*
 * Stores crease bookkeeping values and, when either named batsman's object leaves the trigger,
 * tells that batsman it is out of its crease.
 */
using UnityEngine;

public class CreaseScript : MonoBehaviour {
    public string batsman1Name;
    public string batsman2Name;
    public bool isKeepingCount ;
    public string oldName ;
    void Start()
    {
    }

    public bool keepingCount()
    {
        return isKeepingCount;
    }
    public string getOldName()
    {
        return oldName;
    }
    public void setOldName(string nm)
    {
        oldName = nm;
    }
    public void OnTriggerExit(Collider other)
    {
        // Matching uses object names, so each batsman object must carry exactly batsman1Name or
        // batsman2Name.
        if ((other.gameObject.name == batsman1Name) || (other.gameObject.name == batsman2Name))
        {
            other.GetComponent<IBatsman>().SetCreaseStatus(false);
        }

    }
    public void resetCrease()
    {
        oldName = string.Empty;
    }

}
