using UnityEngine;

/// <summary>
/// The personal board's rename panel; the board closes it once a rename succeeds.
/// </summary>
public class PersonalBoard_ChangeName : MonoBehaviour
{
}
