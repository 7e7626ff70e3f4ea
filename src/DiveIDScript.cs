using UnityEngine;

/*! This class represents an identifier for the Dives. 
  */
public class DiveIDScript : MonoBehaviour
{
    public DiveID dive;

    /*! \brief Sets the diveID to an object.
	\param id Dive name.
	*/
    public void SetDiveID(DiveID id)
    {
        // Set by DiveGen.CreateStore when each store entry is built.
        dive = id;
    }

    /*! \brief Gets the dive name fof the object.
	\return Dive name.
	*/
    public DiveID GetDiveID()
    {
        return dive;
    }

}
