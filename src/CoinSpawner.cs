using UnityEngine;
using System.Collections;

/*! This class  is used to spawn coins and power ups.
 * Coins and Power ups are spawned at random locations as the game continues.
 */
public class CoinSpawner : MonoBehaviour, ICoinSpawner
{

    /// The batsman batting on the creases.
    private IBatsman batsman1;
    /// The probability of a coin spawning on each run.
    public float[] probabilites = new float[0];
    /// The probability of a dive spawning on each run.
    public float[] diveProbs = new float[0];
    /// The minimum Z. Used like a range for Vector3.
    public float minZ;
    /// The maximum Z. Used like a range for Vector3.
    public float maxZ = 1;
    /// The game object that represents the coin.
    private GameObject coin;
    /// The game object that represent the power up (Dive).
    private GameObject powerup;
    /// Name of Coin.
    public string coinName;
    /// Name of powerup.
    public string powerUpName;
    /// Wait time before spawning a Coin.
    public float waitTime;

    private void Start()
    {
        coin = Resources.Load(coinName) as GameObject;
        powerup = Resources.Load(powerUpName) as GameObject;
        batsman1 = GameObject.FindGameObjectWithTag("Batsman1").GetComponent<IBatsman>();
    }

    /*! \brief This method spawns a certain coin or powerup on a random location. It is usually spawned depending on the probability.
	\param n the index number of probability table, refers to the run scored.
    \sa PlaceCoin()
    \sa PlacePowerUp()
	*/

    public void SpawnCoin(int n)
    {
        // Indexes past the table spawn nothing. Negative indexes skip the roll and always place a
        // power-up.
        if (n >= probabilites.Length)
            return;
        // The coroutines are started by name, so these lines stop one that is still waiting and
        // the new item replaces it.
        StopCoroutine("PlaceCoin");
        StopCoroutine("PlacePowerUp");
        if (n < 0)
            StartCoroutine("PlacePowerUp");
        else
        {
            float p = probabilites[n];
            float r = Random.Range(0.0f, 1.0f);
            if (r < p)
            {
                float r2 = Random.Range(0.0f, 1.0f);
                // diveProbs must be at least as long as probabilites, or this index can go out of
                // range. Dives never spawn during the tutorial.
                if (r2 < diveProbs[n] && !TutorialControl.instance.IsTutorial())
                {
                    StartCoroutine("PlacePowerUp");
                }
                else
                {
                    StartCoroutine("PlaceCoin");
                }
            }
        }

    }

    /*! \brief Called when we need to reset our coin spawner. Removes every spawned powerup and coin object.
    */	
    public void ResetCoins()
    {
        StopCoroutine("PlaceCoin");
        StopCoroutine("PlacePowerUp");
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            CoolSpawner c = transform.GetChild(i).GetComponent<CoolSpawner>();
            // Every child must carry a CoolSpawner, or this line throws.
            c.KillThis(true);
        }
    }

    private IEnumerator PlacePowerUp()
    {
        float wt = waitTime;
        int sign = 1;
        // This random sign is always overwritten below. The item goes on +0.2 in x when Batsman1
        // is on strike and on -0.2 otherwise.
        int r = Random.Range(0, 100);
        if (r > 50)
            sign = -1;
        if (batsman1.IsStriker())
            sign = 1;
        else
            sign = -1;
        Vector3 pos = new Vector3(sign * 0.2f, 0.5f, 0);
        // The tutorial may change the wait time and position before the item spawns.
        TutorialControl.instance.SpawningDive(ref wt, ref pos);
        yield return new WaitForSeconds(wt);
        GameObject c = Instantiate(powerup, pos, Quaternion.Euler(90, 0, 0)) as GameObject;
        c.transform.parent = transform;
    }

    private IEnumerator PlaceCoin()
    {
        // Coins wait first and then read the striker. Power-ups read the striker first and then
        // wait.
        yield return new WaitForSeconds(waitTime);
        int sign = 1;
        int r = Random.Range(0, 100);
        if (r > 50)
            sign = -1;
        if (batsman1.IsStriker())
            sign = 1;
        else
            sign = -1;
        Vector3 pos = new Vector3(sign * 0.2f, 0.5f, 0);
        GameObject c = Instantiate(coin, pos, Quaternion.Euler(90, 0, 0)) as GameObject;
        c.transform.parent = transform;
    }
}
