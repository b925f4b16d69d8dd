/*
 * Base component for a tappable item that holds its price, ID, name, lock flags and unlock
 * particles. The event system calls the virtual OnPointerClick, which is empty here, so subclasses
 * supply the tap behaviour.
 */
using UnityEngine;
using UnityEngine.UI ;
using UnityEngine.EventSystems;

public class TappingItems : MonoBehaviour, IPointerClickHandler {

	#region	Variables

	 
	[Header("Other Variables")]
	public	int	priceOfItem ;
	public	string	idOfItem ;
	public	string	nameOfItem ;
	public	bool	isClickable ;
	public	bool	byDefaultUnlock ;
	public	GameObject	unlockParticles ;
	#endregion


	#region Unity Functions

	void Start () {

	}
			
	#endregion


	#region public Methods


	public	virtual void OnPointerClick(PointerEventData eventData) {

	}
		
	#endregion
}
