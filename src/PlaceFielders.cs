using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Script attached to an empty object at the center of the playground
/// Places fielders on the ground with random distribution
/// </summary>
public class PlaceFielders : MonoBehaviour
{
    //Lists of positions to put fielders. Exposed interface to the editing team
    public List<Vector3> upperLeftQuadrant;
    public List<Vector3> upperRightQuadrant;
    public List<Vector3> bottomLeftQuadrant;
    public List<Vector3> bottomRightQuadrant;
    public List<Vector3> centerBox;

    //How many fielders to have in each zone
    public int upperLeftFielders;
    public int upperRightFielders;
    public int bottomLeftFielders;
    public int bottomRightFielders;
    public int centerFielders;

    public string fielderName;
    int starFieldersTotal;

    public List<IFielder> upperLeftFielderList = new List<IFielder>();
    public List<IFielder> upperRightFielderList = new List<IFielder>();
    public List<IFielder> bottomLeftFielderList = new List<IFielder>();
    public List<IFielder> bottomRightFielderList = new List<IFielder>();
    public List<IFielder> centerFielderList = new List<IFielder>();

    // Use this for initialization
    void Start()
    {
        // Start runs before the first frame, so a star count set through setFieldConfig before
        // then is reset to 0.
        starFieldersTotal = 0;
    }

    #region InterfaceMethods
    /// <summary>
    /// Sets the fielder config.
    /// </summary>
    /// <param name="uL">number in upper left quadrant</param>
    /// <param name="uR">number in upper right quadrant</param>
    /// <param name="bL">number in bottom left quadrant</param>
    /// <param name="bR">number in bottom right quadrant</param>
    /// <param name="c">number in center</param>

    public void setFieldConfig(int uL, int uR, int bL, int bR, int c, int st = 0)
    {
        upperLeftFielders = uL;
        upperRightFielders = uR;
        bottomLeftFielders = bL;
        bottomRightFielders = bR;
        centerFielders = c;
        // Takes effect on the next place().
        starFieldersTotal = st;


    }

    /// <summary>
    /// Wrapper method used to put fielders randomly on the ground
    /// Call after setting up field config
    /// </summary>
    public void place()
    {
        // The lists only hold fielders from the latest place() call.
        upperLeftFielderList.Clear();
        upperRightFielderList.Clear();
        bottomLeftFielderList.Clear();
        bottomRightFielderList.Clear();
        centerFielderList.Clear();

        //First remove all childs
        int childs = transform.childCount;
        for (int i = childs - 1; i >= 0; i--)
        {
            Destroy(transform.GetChild(i).gameObject);
        }

        //create a new list
        List<int> avoidList = new List<int>();
        //Add the list of fielders to be put in upper left Quadrant
        List<int> listIndexULC = addFielders(upperLeftFielders, upperLeftQuadrant, "upperLeft", avoidList);
        //Add list of fielders to be put in upper right quadrant;
        List<int> uRC = addFielders(upperRightFielders, upperRightQuadrant, "upperRight", listIndexULC);
        // Each quadrant skips the indexes picked in the quadrant before it.
        List<int> bRC = addFielders(bottomRightFielders, bottomRightQuadrant, "bottomRight", uRC);
        // Bottom left also skips the first index picked in upper left.
        if (listIndexULC.Count > 0)
            bRC.Add(listIndexULC[0]);
        List<int> bLC = addFielders(bottomLeftFielders, bottomLeftQuadrant, "bottomLeft", bRC);
        // Center placement takes no avoid list and returns nothing.
        AddCenterFielders(centerFielders, centerBox, "center");

        // Stars are drawn from all children, so this has to run after every zone is placed.
        StartCoroutine(makeStarFielders(starFieldersTotal));

    }



    /// <summary>
    /// Same selection sampling as addFielders, over the whole center list.
    /// </summary>
    void AddCenterFielders(int n, List<Vector3> c, string s)
    {
        float toPlace = n;
        float max = c.Count;
        List<int> ind = new List<int>();
        for (int i = 0; i < c.Count; i++)
        {
            float dice = Random.Range(0f, 1f);
            float prob = toPlace / max;
            if (dice < prob)
            {
                toPlace--;
                ind.Add(i);
            }
            max--;
            if (toPlace == 0)
                break;
        }
        for (int i = 0; i < ind.Count; i++)
        {
            putFielderAtPos(c[ind[i]], s + (i), s);
        }
    }

    IEnumerator makeStarFielders(int n)
    {
        // Destroy only takes effect at the end of the frame, so this waits a physics step until
        // the old children are gone from childCount.
        yield return new WaitForFixedUpdate();
        int childs = transform.childCount;
        if (n > 0)
        {
            List<int> indexes = new List<int>();
            // Draws distinct child indexes; n must not exceed the child count or this loop never
            // ends.
            while (indexes.Count < n)
            {
                int ind = Random.Range(0, childs);
                if (indexes.Contains(ind))
                    continue;
                else
                    indexes.Add(ind);
            }
            for (int i = 0; i < indexes.Count; i++)
            {
                IFielder f = transform.GetChild(indexes[i]).GetComponent<IFielder>();
                f.MakeStar();
            }
        }
    }


    /// <summary>
    /// adds the fielders and returns the positions added
    /// </summary>
    /// <returns>The index locations of fielders which were put in the call</returns>
    /// <param name="numN">number to add</param>
    /// <param name="pos">position list in which to add</param>
    /// <param name="type">name of type of fielder</param>
    /// <param name="avoidList">If not empty, the fielders in the index positions on this list will not be placed. Used to make sure each position has a unique fielder on it. </param>
    List<int> addFielders(int numN, List<Vector3> pos, string type, List<int> avoidList)
    {
        // Selection sampling: each free position is taken with chance still-to-place / still-free.
        // This places exactly min(numN, free positions), and every subset is equally likely.
        // Example: 2 of 4 free gives 2/4 first; if that one is taken, the next gets 1/3; once the
        // chance reaches 1 the rest are forced.
        float toPlace = numN;
        float max = pos.Count;
        List<int> ind = new List<int>();
        List<Vector3> posToCheck = new List<Vector3>();
        List<int> retInd = new List<int>();
        for (int i = 0; i < pos.Count; i++)
        {
            if (avoidList.Contains(i))
                continue;
            posToCheck.Add(pos[i]);
        }
        max = posToCheck.Count;
        // With no free position nothing is placed and an empty list is returned.
        if (max == 0)
        {
            return new List<int>();
        }
        for (int i = 0; i < posToCheck.Count; i++)
        {
            float dice = Random.Range(0f, 1f);
            float prob = toPlace / max;
            if (dice < prob)
            {
                toPlace--;
                ind.Add(i);
                // Returned indexes refer to the full pos list, not posToCheck, so the caller can
                // pass them on as the next avoid list.
                retInd.Add(pos.IndexOf(posToCheck[i]));
            }
            max--;
            if (toPlace == 0)
                break;
        }
        for (int i = 0; i < ind.Count; i++)
        {
            // Names follow the pick order, e.g. "upperLeft0", "upperLeft1".
            putFielderAtPos(posToCheck[ind[i]], type + (i), type);
        }
        return retInd;
    }

    public void putFielderAtPos(Vector3 p, string name, string posClass)
    {
        // fielderName must name a prefab under a Resources folder.
        GameObject g = (GameObject)Instantiate(Resources.Load(fielderName), p, Quaternion.identity);
        g.transform.parent = transform;
        g.name = name;

        IFielder f = g.GetComponent<IFielder>();

        // Quadrant fielders get radius 4.5 and center ones 3. An unknown posClass leaves the
        // fielder parented but in no list and with no radius.
        switch (posClass)
        {
            case "upperLeft":
                upperLeftFielderList.Add(f);
                f.SetRadius(4.5f);
                break;

            case "upperRight":
                upperRightFielderList.Add(f);
                f.SetRadius(4.5f);
                break;
            case "bottomLeft":
                bottomLeftFielderList.Add(f);
                f.SetRadius(4.5f);
                break;
            case "bottomRight":
                bottomRightFielderList.Add(f);
                f.SetRadius(4.5f);
                break;
            case "center":
                centerFielderList.Add(f);
                f.SetRadius(3f);
                break;
            default:
                break;
        }

    }

    #endregion


}
