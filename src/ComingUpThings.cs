using DG.Tweening;
using UnityEngine;

/// <summary>
/// Opens and closes a pop-up page with a scale bounce.
/// </summary>
public class ComingUpThings : MonoBehaviour {

	// Public Variables
	[Header ("GamObject")]
	public GameObject pageToOpen;
	public Animator animatorToOFF;
	


	// Use this for initialization

	private void Start () {
	}

	public void tapOnOpenPage() {
		// Call sound
		SoundManager._instance.buttonSound (1f);

		// Open Page to Open
		pageToOpen.transform.parent.gameObject.SetActive (true);
		pageToOpen.SetActive (true);

		if (animatorToOFF != null) {
			// The animator is stopped, most likely so it does not fight the DOScale tween on the
			// page. The field is optional and may be null.
			animatorToOFF.enabled = false;
		}

		pageToOpen.transform.DOScale (new Vector3 (1.1f, 1.1f, 1.1f), 0.2f).OnComplete (() => {
			pageToOpen.transform.DOScale (Vector3.one, 0.2f);
		});
	}

	public void clickOnCrossButtonOfPage() {

		// Call sound
		SoundManager._instance.popUpSound (1f);
		SoundManager._instance.buttonSound (1f);

		// Close Page To Open
		pageToOpen.transform.DOScale (new Vector3 (1.1f, 1.1f, 1.1f), 0.2f).OnComplete (() => {
			// The page shrinks to 0.3 before hiding, and it stays at that scale. tapOnOpenPage
			// tweens it back to one when reopened.
			pageToOpen.transform.DOScale (new Vector3 (0.3f, 0.3f, 0.3f), 0.2f).OnComplete (()=>
				{
					pageToOpen.transform.parent.gameObject.SetActive (false);
					pageToOpen.transform.gameObject.SetActive (false);
				});
		});
	}

	// Update is called once per frame
	void Update () {
		
	}
}
