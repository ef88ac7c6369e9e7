/*
 * Empty animator state behaviour; states using it get no extra logic.
 */
using UnityEngine;

public class PlayShockScript : StateMachineBehaviour
{
}
