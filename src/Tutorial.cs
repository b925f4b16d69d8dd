using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The tutorial hand. A step id sent by the game points the hand at that step's object; the objects
/// that the tutorial level made untappable take taps again once the hand points at them.
/// </summary>
public class Tutorial : MonoBehaviour
{
    public static Tutorial instance;

    [Header("GameObjects")]
    public Animation hand;

    [Header("Steps")]
    public TutorialStep[] steps;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Every step with this id gets its object back to taps; the hand goes to the first one. An id
    /// with no step (most levels have none) changes nothing.
    /// </summary>
    public void sendIDForTutorial(string id)
    {
        GameObject pointed = null;
        for (int i = 0; i < steps.Length; i++)
        {
            if (steps[i].id == id)
            {
                steps[i].pointAt.GetComponent<Image>().raycastTarget = true;
                if (pointed == null)
                {
                    pointed = steps[i].pointAt;
                }
            }
        }
        if (pointed != null)
        {
            MoveHandOnPositionAndClick(pointed);
        }
    }

    /// <summary>
    /// Moves the hand onto the object and plays its tap animation there.
    /// </summary>
    public void MoveHandOnPositionAndClick(GameObject pointAt)
    {
        hand.transform.DOKill();
        hand.gameObject.SetActive(true);
        hand.transform.DOMove(pointAt.transform.position, 0.5f).OnComplete(() =>
        {
            hand.Play();
        });
    }

    public void offTutorial()
    {
        hand.transform.DOKill();
        hand.Stop();
        hand.gameObject.SetActive(false);
    }
}

/// <summary>
/// One step of the tutorial: the id the game sends and the object the hand points at.
/// </summary>
[System.Serializable]
public class TutorialStep
{
    public string id;
    public GameObject pointAt;
}
