/*
 * Holds a static slot for this component; nothing in the class assigns it.
 */
using UnityEngine;

public class AchievmentAndLeaderBoard : MonoBehaviour {

    public static AchievmentAndLeaderBoard instance;
    
}
