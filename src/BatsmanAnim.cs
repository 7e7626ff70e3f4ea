/*
 * An empty StateMachineBehaviour; it declares no callbacks, so it adds nothing to its state.
 */
using UnityEngine;

public class BatsmanAnim : StateMachineBehaviour
{
}
