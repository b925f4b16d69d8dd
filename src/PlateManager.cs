/*
 * Routes cooked food and add-ons onto plate slots, and broadcasts plate-wide actions to the plates
 * held in the Inspector-set arrays. For each incoming GameObject, a routing method picks a branch
 * by which component the object carries. It then scans the matching plate array in index order and
 * hands the object to the first plate whose flags or can-add check allow it, sometimes sending a
 * tutorial ID on one given level. The bun and add-on routines destroy the object when no plate
 * takes it. placeCookingItemInPlate leaves an unplaced object alone, and the bool methods report
 * the outcome to their caller. The remaining methods loop over the arrays for upgrades, serving,
 * power-ups and bonus-level trash counting, writing shared counters on the GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlateManager : MonoBehaviour {
	[Header ("Managers")]
	public GameManager gameManager;

	[Header ("Scrips")]
	public PattyPlate[] pattyPlates;
	public FishPlate[] fishPlates;
	public ShashlikPlate[] shashlikPlates;
	public ChiniesRicePlate[] chiniesRicePlates;
	public DosaPlate[] dosaPlates;
	public PooriPlate[] pooriPlates;
	public OnionPlate[] onionPlates;
	public SheeraPlate[] sheeraPlates;
	public JalaibiPlate[] jalaibiPlates;
	public PrathaPlate[] prathaPlates;
	public ShawarmaPlate[] shawarmaPlates;
	public MandiPlate[] mandiPlates;
	public TemporaPlate[] temporaPlates;
	public SkewerPlate[] skewerPlates;
	public FriesPlate[] friesPlates;




	public void clickedOnPlate (GameObject plateClicked) {
		gameManager.clickedOnItemForServing (plateClicked);
	}
	/// <summary>
	/// Calls upgradeItems on every plate in all fifteen arrays, including the onion, fries and
	/// sheera plates, which the power-up and serving loops further down do not call.
	/// </summary>
	public void upgradePlates () {
		for (int i = 0;i < pattyPlates.Length;i++) {
			pattyPlates [i].upgradeItems ();
		}

		for (int i = 0;i < fishPlates.Length;i++) {
			fishPlates [i].upgradeItems ();
		}
		for (int i = 0;i < shashlikPlates.Length;i++) {
			shashlikPlates [i].upgradeItems ();
		}

		for (int i = 0;i < chiniesRicePlates.Length;i++) {
			chiniesRicePlates [i].upgradeItems ();
		}

		for (int i = 0;i < dosaPlates.Length;i++) {
			dosaPlates [i].upgradeItems ();
		}

		for (int i = 0;i < pooriPlates.Length;i++) {
			pooriPlates [i].upgradeItems ();
		}
		for (int i = 0;i < onionPlates.Length;i++) {
			onionPlates [i].upgradeItems ();
		}

		for (int i = 0;i < friesPlates.Length;i++) {
			friesPlates [i].upgradeItems ();
		}
		for (int i = 0;i < prathaPlates.Length;i++) {
			prathaPlates [i].upgradeItems ();
		}
		for (int i = 0;i < shawarmaPlates.Length;i++) {
			shawarmaPlates [i].upgradeItems ();
		}
		for (int i = 0;i < mandiPlates.Length;i++) {
			mandiPlates [i].upgradeItems ();
		}
		for (int i = 0;i < jalaibiPlates.Length;i++) {
			jalaibiPlates [i].upgradeItems ();
		}
		for (int i = 0;i < sheeraPlates.Length;i++) {
			sheeraPlates [i].upgradeItems ();
		}
		for (int i = 0;i < skewerPlates.Length;i++) {
			skewerPlates [i].upgradeItems ();
		}
		
		for (int i = 0;i < temporaPlates.Length;i++) {
			temporaPlates [i].upgradeItems ();
		}
	}

	/// <summary>
	/// A patty plate takes the bun only when its main item is already placed and its first add-on
	/// flag is still false; the first such plate wins. With no taker the bun object is destroyed,
	/// so a caller must not keep using the reference after this call.
	/// </summary>
	public void placePattyBun (GameObject buns) {
		for (int i = 0;i < pattyPlates.Length;i++) {
			if (pattyPlates [i].isAdOn1Added == false && pattyPlates [i].isMainItemPlaced == true) {
				pattyPlates [i].placeBun (buns);
				return;
			}
		}
		Destroy (buns);
	}

	// yah wo function hai jo bolta hai kay konsa item banay ga
	public void placeCookingItemInPlate (GameObject item) {

		// Branches are tested in this order and the first component found decides the route, so an
		// object carrying two of these components goes to the earlier branch. Main items need a
		// plate that is unlocked and has no main item yet. If nothing qualifies or no branch
		// matches, the method simply returns and the item is neither placed nor destroyed.
		if (item.GetComponent<Patty> () != null) {
			for (int i = 0; i < pattyPlates.Length; i++) {
				if (pattyPlates [i].isMainItemPlaced == false && pattyPlates [i].isLocked == false) {
					// Tutorial IDs are sent only on the listed level and only when a plate
					// actually accepts the item; in the main-item branches the ID goes out before
					// placeItem runs.
					if (gameManager.levelNumber == 3) {
						Tutorial.instance.sendIDForTutorial ("A2");
					}
					pattyPlates [i].placeItem (item);
					return;
				}
			}
		} else if (item.GetComponent<Fish> () != null) {

			for (int i = 0; i < fishPlates.Length; i++) {
				if (fishPlates [i].isMainItemPlaced == false && fishPlates [i].isLocked == false) {
					if (gameManager.levelNumber == 4) {
						Tutorial.instance.sendIDForTutorial ("B2");
					}
					fishPlates [i].placeItem (item);
					return;
				}
			}
		} else

		if (item.GetComponent<Shashlik> () != null) {
			for (int i = 0; i < shashlikPlates.Length; i++) {
				if (shashlikPlates [i].isMainItemPlaced == false && shashlikPlates [i].isLocked == false) {
					if (gameManager.levelNumber == 23) {
						Tutorial.instance.sendIDForTutorial ("A2_0");
					}
					shashlikPlates [i].placeItem (item);
					return;
				}
			}
		} else
		if (item.GetComponent<ChiniesRice> () != null) {
			for (int i = 0; i < chiniesRicePlates.Length; i++) {
				if (chiniesRicePlates [i].isMainItemPlaced == false && chiniesRicePlates [i].isLocked == false) {
					if (gameManager.levelNumber == 24) {
						Tutorial.instance.sendIDForTutorial ("B2_0");
					}
					chiniesRicePlates [i].placeItem (item);
					return;
				}
			}
		} else

		if (item.GetComponent<Dosa> () != null) {
			for (int i = 0; i < dosaPlates.Length; i++) {
				if (dosaPlates [i].isMainItemPlaced == false && dosaPlates [i].isLocked == false) {
					if (gameManager.levelNumber == 46) {
						Tutorial.instance.sendIDForTutorial ("A2_1");
					}
					dosaPlates [i].placeItem (item);
					return;
				}
			}
		} else

		if (item.GetComponent<Poori> () != null) {
			for (int i = 0; i < pooriPlates.Length; i++) {
				if (pooriPlates [i].isMainItemPlaced == false && pooriPlates [i].isLocked == false) {
					pooriPlates [i].placeItem (item);
					return;
				}
			}
		} else

		if (item.GetComponent<Bhaji> () != null) {
			// Bhaji shares the poori plates but is gated by isBhajiPlaced instead of
			// isMainItemPlaced, so it can land on a plate whether or not its poori is already
			// there.
			for (int i = 0; i < pooriPlates.Length; i++) {
				if (pooriPlates [i].isBhajiPlaced == false && pooriPlates [i].isLocked == false) {
					pooriPlates [i].placeBhaji (item);
					return;
				}
			}
		} else
		if (item.GetComponent<Jalaibi> () != null) {
			// A Jalaibi item routed here goes to the sheera plates through placeJalaibiOnPlate;
			// the jalaibi plates are filled separately by placeJalaibiInPlate.
			for (int i = 0; i < sheeraPlates.Length; i++) {
				if (sheeraPlates [i].isMainItemPlaced == false && sheeraPlates [i].isLocked == false) {
					sheeraPlates [i].placeJalaibiOnPlate (item);
					return;
				}
			}
		} else
		if (item.GetComponent<Pratha> () != null) {
			for (int i = 0; i < prathaPlates.Length; i++) {
				if (prathaPlates [i].isMainItemPlaced == false && prathaPlates [i].isLocked == false) {
					if (gameManager.levelNumber == 87) {
						Tutorial.instance.sendIDForTutorial ("B2_2");
					}
					prathaPlates [i].placeItem (item);
					return;
				}
			}
		} else
		if (item.GetComponent<Kabab> () != null) {
			// Kabab uses the pratha plates with its own isKababPlaced flag, independent of whether
			// the pratha itself is placed.
			for (int i = 0; i < prathaPlates.Length; i++) {
				if (prathaPlates [i].isKababPlaced == false && prathaPlates [i].isLocked == false) {
					Debug.Log (prathaPlates [i].name + " coming inside");
					prathaPlates [i].placeKabab (item);
					return;
				}
			}
		} else

		if (item.GetComponent<ShawarmaBread> () != null) {
			// Bread and meat both go through the same placeItem call on a shawarma plate; which
			// slot gets filled is left to the plate.
			for (int i = 0; i < shawarmaPlates.Length; i++) { 
				if (shawarmaPlates [i].isMainItemPlaced == false && shawarmaPlates [i].isLocked == false) {
					shawarmaPlates [i].placeItem (item);
					return;
				}
			}
		} else
		if (item.GetComponent<ShawarmaMeat> () != null) {
			for (int i = 0; i < shawarmaPlates.Length; i++) {
				// Meat needs a plate whose bread is already placed. Example: with two plates where
				// only plate 1 has bread, plate 0 is skipped and the meat goes to plate 1; with no
				// bread anywhere the meat is left where it is.
				if (shawarmaPlates [i].isMeatPlaced == false && shawarmaPlates [i].isLocked == false && shawarmaPlates [i].isBreadPlaced == true) {
					shawarmaPlates [i].placeItem (item);
					// For meat the tutorial ID is sent after placeItem, the reverse of the
					// main-item branches above.
					if (gameManager.levelNumber == 123) {
						Tutorial.instance.sendIDForTutorial ("A2_3");
					}

					return;
				}
			}
		} else
	
		if (item.GetComponent<MandiRice> () != null) {
			for (int i = 0; i < mandiPlates.Length; i++) {
				if (mandiPlates [i].isMainItemPlaced == false && mandiPlates [i].isLocked == false) {
					mandiPlates [i].placeItem (item);
					return;
				}
			}
		} else
		if (item.GetComponent<MandiMeat> () != null) {
			for (int i = 0; i < mandiPlates.Length; i++) {
				// Unlike shawarma meat, mandi meat is gated only by isMeatPlaced and isLocked, not
				// by the rice being placed first; tempora and skewer meat below follow the same
				// rule.
				if (mandiPlates [i].isMeatPlaced == false && mandiPlates [i].isLocked == false) {
					mandiPlates [i].placeItem (item);
					if (gameManager.levelNumber == 124) {
						Tutorial.instance.sendIDForTutorial ("B2_3");
					}
					return;
				}
			}
		} else
		if (item.GetComponent<TemporaRice> () != null) {
			for (int i = 0; i < temporaPlates.Length; i++) {
				if (temporaPlates [i].isMainItemPlaced == false && temporaPlates [i].isLocked == false) {
					temporaPlates [i].placeItem (item);
					return;
				}
			}
		} else
		if (item.GetComponent<TemporaMeat> () != null) {
			for (int i = 0; i < temporaPlates.Length; i++) {
				if (temporaPlates [i].isMeatPlaced == false && temporaPlates [i].isLocked == false) {
					temporaPlates [i].placeItem (item);
					if (gameManager.levelNumber == 164) {
						Tutorial.instance.sendIDForTutorial ("B2_4");
					}
					return;
				}
			}
		} else
		if (item.GetComponent<SkewerNoodles> () != null) {
			for (int i = 0; i < skewerPlates.Length; i++) {
				if (skewerPlates [i].isMainItemPlaced == false && skewerPlates [i].isLocked == false) {
					skewerPlates [i].placeItem (item);
					return;
				}
			}
		} else
		if (item.GetComponent<SkewerMeat> () != null) {
			for (int i = 0; i < skewerPlates.Length; i++) {
				if (skewerPlates [i].isMeatPlaced == false && skewerPlates [i].isLocked == false) {
					skewerPlates [i].placeItem (item);
					if (gameManager.levelNumber == 163) {
						Tutorial.instance.sendIDForTutorial ("A2_4");
					}
					return;
				}
			}
		}
	}

	/// <summary>
	/// Returns true when a free, unlocked jalaibi plate took the object, and false otherwise. The
	/// object is not destroyed on false, so the caller decides what happens to it.
	/// </summary>
	public bool placeJalaibiInPlate (GameObject jalaibiInPlate) {
		for (int i = 0;i < jalaibiPlates.Length;i++) {
			if (jalaibiPlates [i].isMainItemPlaced == false && jalaibiPlates [i].isLocked == false) {
				if (gameManager.levelNumber == 86) {
					Tutorial.instance.sendIDForTutorial ("A2_2");
				}
				jalaibiPlates [i].placeItem (jalaibiInPlate);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The onion item goes to the poori plates. The first unlocked plate passing canAd_AdOnOf2
	/// receives it through adAdOn3, and the return value tells the caller whether it was used.
	/// </summary>
	public bool clickedOnOnion (GameObject item) {
		Debug.Log ("working.................>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>....");
		for (int i = 0;i < pooriPlates.Length;i++) {
			if (pooriPlates [i].canAd_AdOnOf2 () && pooriPlates [i].isLocked == false) {
				if (gameManager.levelNumber == 52) {
					Tutorial.instance.sendIDForTutorial ("B3_1");
				}
				pooriPlates [i].adAdOn3 (item);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Fries go to the shawarma plates and need canAd_AdOnOf3, an unlocked plate and meat already
	/// placed. They are not destroyed when refused; false is returned instead.
	/// </summary>
	public bool clickedOnFries (GameObject item) {
		Debug.Log ("working.................>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>....");
		for (int i = 0; i < shawarmaPlates.Length; i++) {
			if (shawarmaPlates [i].canAd_AdOnOf3 () && shawarmaPlates [i].isLocked == false && shawarmaPlates [i].isMeatPlaced == true) {
				if (gameManager.levelNumber == 52) {
					Tutorial.instance.sendIDForTutorial ("B3_1");
				}
				shawarmaPlates [i].adAdOn3 (item);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Affects the fish plates only.
	/// </summary>
	public void changePLateImage () {
		for (int i=0; i<fishPlates.Length; i++) {
			fishPlates [i].changeImageToLongPlate ();
		}
	}

	/// <summary>
	/// Any fish plate with its main item placed and no bun yet is accepted, taking the first in
	/// array order. The buns are destroyed when none qualifies.
	/// </summary>
	public void placeSausageBun (GameObject buns) {
		for (int i = 0;i < fishPlates.Length;i++) {
			// The test reads TappingItems.nameOfItem from the bun, so the bun object must carry
			// that component, or reading the field throws. A plate qualifies when its orderNames
			// list does not contain that name.
			if (fishPlates [i].isMainItemPlaced == true && !fishPlates [i].orderNames.Contains (buns.GetComponent<TappingItems> ().nameOfItem)) {
				fishPlates [i].placeBun (buns);
				return;
			}
		}
		Destroy (buns);
	}

	/// <summary>
	/// Same first-match routing as placeCookingItemInPlate. Here, though, any add-on that finds no
	/// plate, or matches no branch, falls through to the Destroy at the end.
	/// </summary>
	public void adAdOn (GameObject adOn) {
		if (adOn.GetComponent<AdOn1> () != null) {
			for (int i = 0; i < pattyPlates.Length; i++) {
				if (pattyPlates [i].canAdOnAdded ()) {
					if (gameManager.levelNumber == 5) {
						Tutorial.instance.sendIDForTutorial ("A3");
					}
					pattyPlates [i].adAdOn1 (adOn);
					return;
				}
			}
		} else
		if (adOn.GetComponent<AdOn2> () != null) {
			for (int i = 0; i < fishPlates.Length; i++) {
				if (fishPlates [i].canAdOnAdded ()) {
					if (gameManager.levelNumber == 7) {
						Tutorial.instance.sendIDForTutorial ("B3");
					}
					fishPlates [i].adAdOn2 (adOn);
					return;
				}
			}
			// Reached only when no fish plate accepted the add-on; execution then drops to the
			// Destroy below.
			Debug.Log ("AdOn2  Reqest");
		} else

		if (adOn.GetComponent<AdOn1_1> () != null) {
			for (int i = 0; i < shashlikPlates.Length; i++) {
				if (shashlikPlates [i].canAdOnAdded ()) {
					if (gameManager.levelNumber == 25) {
						Tutorial.instance.sendIDForTutorial ("A3_0");
					}
					shashlikPlates [i].adAdOn1 (adOn);
					return;
				}
			}
		} else
		if (adOn.GetComponent<AdOn4_1> () != null) {
			for (int i = 0; i < chiniesRicePlates.Length; i++) {
				if (chiniesRicePlates [i].canAd_AdOnOf2 ()) {
					chiniesRicePlates [i].adAdOn3 (adOn);
					return;
				}
			}
		} else
		if (adOn.GetComponent<AdOn1_2> () != null) {
			for (int i = 0; i < dosaPlates.Length; i++) {
				if (dosaPlates [i].canAdOnAdded ()) {
					if (gameManager.levelNumber == 50) {
						Tutorial.instance.sendIDForTutorial ("A3_1");
					}
					dosaPlates [i].adAdOn1 (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn4_2> () != null) {
			// AdOn4_2 fills an empty onion plate as its main item rather than joining an existing
			// dish, so it is gated by isMainItemPlaced and isLocked instead of a can-add check.
			for (int i = 0;i < onionPlates.Length;i++) {
				if (onionPlates [i].isMainItemPlaced == false && onionPlates [i].isLocked == false) {
					onionPlates [i].placeOnionOnPlate (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn2_3> () != null) {
			for (int i = 0;i < prathaPlates.Length;i++) {
				if (prathaPlates [i].canAd_AdOnOf3 ()) {
					prathaPlates [i].adAdOn3 (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn2_4> () != null) {
			for (int i = 0;i < mandiPlates.Length;i++) {
				if (mandiPlates [i].canAd_AdOnOf3_ofMandi () == true) {
					// The flag is set on the mandi plate before its adAdOn3 is called, so that
					// call already sees it as true.
					mandiPlates [i].isMandiSaledPlaced = true;
					mandiPlates [i].adAdOn3 (adOn);
					if (gameManager.levelNumber == 127) {
						Tutorial.instance.sendIDForTutorial ("B3_3");
					}
					return;
				}
			}

		} else if (adOn.GetComponent<AdOn3_4> () != null) {
			// Like the onion case, AdOn3_4 fills an empty fries plate as its main item.
			for (int i = 0;i < friesPlates.Length;i++) {
				if (friesPlates [i].isMainItemPlaced == false && friesPlates [i].isLocked == false) {
					friesPlates [i].placeFriesPlate (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn2_5> () != null) {
			for (int i = 0;i < temporaPlates.Length;i++) {
				if (temporaPlates [i].canAd_AdOnOf3_ofTempora () == true) {
					// As with mandi, the tempora flag is set before the plate's adAdOn3 runs.
					temporaPlates [i].isTemporaBrokelyPlaced = true;
					temporaPlates [i].adAdOn3 (adOn);
					if (gameManager.levelNumber == 167) {
						Tutorial.instance.sendIDForTutorial ("B3_4");
					}
					return;
				}
			}
		}
		else if (adOn.GetComponent<AdOn3_5> () != null) {
			for (int i = 0;i < skewerPlates.Length;i++) {
				// Skewer plates also require meat to be placed before this add-on is accepted.
				if (skewerPlates [i].canAd_AdOnOf3 () == true && skewerPlates [i].isMeatPlaced == true) {
					if (gameManager.levelNumber == 165) {
						Tutorial.instance.sendIDForTutorial ("A3_4");
					}
					skewerPlates [i].adAdOn3 (adOn);
					return;
				}
			}
		}

		// Shared failure exit: every successful branch returns early, so only an unplaced or
		// unmatched add-on reaches this Destroy.
		Destroy (adOn);
		return;


	}

	/// <summary>
	/// Second add-on router with the same first-match and destroy-on-failure pattern. An object
	/// whose component is handled only by adAdOn matches no branch here and is destroyed.
	/// </summary>
	public void adAdOn3 (GameObject adOn) {
		if (adOn.GetComponent<AdOn4_4> () != null) {
			for (int i = 0;
				i < mandiPlates.Length;
				i++) {
				if (mandiPlates [i].canAd_AdOnOf4_ofMandi () == true) {
					// isAdOn2Added is set on the mandi plate before adAdOn3 is called; the tempora
					// branch below does the same.
					mandiPlates [i].isAdOn2Added = true;
					mandiPlates [i].adAdOn3 (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn4_5> () != null) {
			for (int i = 0;
				i < temporaPlates.Length;
				i++) {
				if (temporaPlates [i].canAd_AdOnOf4_ofTempora () == true) {
					temporaPlates [i].isAdOn2Added = true;
					temporaPlates [i].adAdOn3 (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn3> () != null) {
			for (int i = 0;
				i < pattyPlates.Length;
				i++) {
				if (pattyPlates [i].canAd_AdOnOf1 ()) {
					pattyPlates [i].adAdOn3 (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn4> () != null) {
			for (int i = 0; i < fishPlates.Length; i++) {
				if (fishPlates [i].canAd_AdOnOf2 ()) {
					fishPlates [i].adAdOn3 (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn3_1> () != null) {
			for (int i = 0; i < shashlikPlates.Length; i++) {
				if (shashlikPlates [i].canAd_AdOnOf1 ()) {
					shashlikPlates [i].adAdOn3 (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn2_1> () != null) {
			for (int i = 0; i < chiniesRicePlates.Length; i++) {
				// For AdOn2_1, chinies rice plates are checked with canAdOnAdded and filled
				// through adAdOn2, whereas AdOn4_1 in adAdOn uses canAd_AdOnOf2 and adAdOn3.
				if (chiniesRicePlates [i].canAdOnAdded ()) {
					if (gameManager.levelNumber == 27) {
						Tutorial.instance.sendIDForTutorial ("B3_0");
					}
					chiniesRicePlates [i].adAdOn2 (adOn);
					return;
				}
			}
		} else
		if (adOn.GetComponent<AdOn3_2> () != null) {
			for (int i = 0; i < dosaPlates.Length; i++) {
				if (dosaPlates [i].canAd_AdOnOf1 ()) {
					dosaPlates [i].adAdOn3 (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn2_2> () != null) {
			for (int i = 0;i < pooriPlates.Length;i++) {
				if (pooriPlates [i].canAdOnAdded ()) {
					pooriPlates [i].adAdOn2 (adOn);
					return;
				}
			}
		} else

		if (adOn.GetComponent<AdOn4_3> () != null) {
			for (int i = 0; i < prathaPlates.Length; i++) {
				if (prathaPlates [i].canAdOnAdded ()) {
					if (gameManager.levelNumber == 92) {
						Tutorial.instance.sendIDForTutorial ("B3_2");
					}
					prathaPlates [i].adAdOn2 (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn1_3> () != null) {
			for (int i = 0; i < jalaibiPlates.Length; i++) {
				if (jalaibiPlates [i].canAdOnAdded ()) {
					if (gameManager.levelNumber == 90) {
						Tutorial.instance.sendIDForTutorial ("A3_2");
					}
					jalaibiPlates [i].adAdOn1 (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn3_3> () != null) {
			for (int i = 0; i < jalaibiPlates.Length;i++) {
				if (jalaibiPlates [i].canAd_AdOnOf3 ()) {
					jalaibiPlates [i].adAdOn3 (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn1_4> () != null) {
			for (int i = 0; i < shawarmaPlates.Length;i++) {
				if (shawarmaPlates [i].canAdOnAdded () == true && shawarmaPlates [i].isMeatPlaced == true) {
					if (gameManager.levelNumber == 125) {
						Tutorial.instance.sendIDForTutorial ("A3_3");
					}
					shawarmaPlates [i].adAdOn1 (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn1_5> () != null) {
			for (int i = 0;i < skewerPlates.Length;i++) {
				if (skewerPlates [i].canAdOnAdded () == true && skewerPlates [i].isMeatPlaced == true) {
					if (gameManager.levelNumber == 165) {
						Tutorial.instance.sendIDForTutorial ("A3_4");
					}
					skewerPlates [i].adAdOn1 (adOn);
					return;
				}
			}
		}
		Destroy (adOn);
		return;
	}

	/// <summary>
	/// Steps run in this order: side-target status, then the trashed counter is incremented and
	/// saved immediately, then bonus-level handling, then the daily-task count. The statistics and
	/// the daily task update whether or not a bonus level is running.
	/// </summary>
	public void itemIsInBin (int number) {
		
		// task chacking start
		gameManager.setSideTargetStatus (number);
		//---------------------

		Debug.Log ("working..................>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>.");
		achievementManager.instance.data.statistics.items_trashed++;
		achievementManager.instance.saveData ();
		// On a bonus level (PlayerPrefs flag equal to 1) each trashed item switches off the next
		// trash icon. The icon index and the count rise together and both reset on reaching 3.
		// Starting from 0, icons 0, 1 and 2 are switched off and the third trash calls
		// bunusLevelOver, so trashUI needs at least three children for GetChild to succeed.
		if (PlayerPrefs.GetInt (GameConstants.bunusLevelCheck, 0) == 1) {
			gameManager.trashUI.transform.GetChild (gameManager.itemIsInBinIcon).GetComponent<Image> ().sprite = gameManager.iconTrash_off;
			gameManager.itemIsInBinCount++;
			gameManager.itemIsInBinIcon++;


			if (gameManager.itemIsInBinCount == 3) {
				gameManager.itemIsInBinCount = 0;
				gameManager.itemIsInBinIcon = 0;
				gameManager.bunusLevelOver ();
			}
		}
		DailyTaskManager._instance.TrashDishes (1);
	}

	/// <summary>
	/// Performs the same bonus-level icon and counter step as itemIsInBin, without the side-target,
	/// statistics or daily-task updates. Both methods share GameManager's counters, so calls to
	/// either one count toward the same limit of 3.
	/// </summary>
	public void checkForBunusLevelFail () {
		if (PlayerPrefs.GetInt (GameConstants.bunusLevelCheck, 0) == 1) {
			gameManager.trashUI.transform.GetChild (gameManager.itemIsInBinIcon).GetComponent<Image> ().sprite = gameManager.iconTrash_off;
			gameManager.itemIsInBinCount++;
			gameManager.itemIsInBinIcon++;


			if (gameManager.itemIsInBinCount == 3) {
				gameManager.itemIsInBinCount = 0;
				gameManager.itemIsInBinIcon = 0;
				gameManager.bunusLevelOver ();
			}
		}
	}

	/// <summary>
	/// Frees patty and fish plates only.
	/// </summary>
	public void doFreePlates () {
		for (int i=0; i<pattyPlates.Length; i++) {
			pattyPlates [i].doFreePlates ();
		}
		for (int i=0; i<fishPlates.Length; i++) {
			fishPlates [i].doFreePlates ();
		}
	}
	// Start is called before the first frame update
	void Start () {

	}

	/// <summary>
	/// Covers twelve arrays; the onion, sheera and fries plates are not called.
	/// </summary>
	public void autoServePowerUpisActive () {
		for (int i=0; i<pattyPlates.Length; i++) {
			pattyPlates [i].autoServePowerUpisActive ();
		}
		for (int i=0; i<fishPlates.Length; i++) {
			fishPlates [i].autoServePowerUpisActive ();
		}
		for (int i=0; i<shashlikPlates.Length; i++) {
			shashlikPlates [i].autoServePowerUpisActive ();
		}
		for (int i=0; i<chiniesRicePlates.Length; i++) {
			chiniesRicePlates [i].autoServePowerUpisActive ();
		}
		for (int i = 0; i < dosaPlates.Length; i++) {
			dosaPlates [i].autoServePowerUpisActive ();
		}
		for (int i = 0; i < pooriPlates.Length; i++) {
			pooriPlates [i].autoServePowerUpisActive ();
		}
		for (int i = 0; i < prathaPlates.Length; i++) {
			prathaPlates [i].autoServePowerUpisActive ();
		}
		for (int i = 0; i < jalaibiPlates.Length; i++) {
			jalaibiPlates [i].autoServePowerUpisActive ();
		}
		for (int i = 0; i < shawarmaPlates.Length; i++) {
			shawarmaPlates [i].autoServePowerUpisActive ();
		}
		for (int i = 0; i < mandiPlates.Length; i++) {
			mandiPlates [i].autoServePowerUpisActive ();
		}
		for (int i = 0; i < temporaPlates.Length; i++) {
			temporaPlates [i].autoServePowerUpisActive ();
		}
		for (int i = 0; i < skewerPlates.Length; i++) {
			skewerPlates [i].autoServePowerUpisActive ();
		}
	}

	/// <summary>
	/// Uses the same twelve arrays as autoServePowerUpisActive, ending with skewer and then tempora
	/// plates; each plate decides for itself what counts as ready.
	/// </summary>
	public void serveReadyItems () {
		for (int i=0; i<pattyPlates.Length; i++) {
			pattyPlates [i].serveReadyItems ();
		}
		for (int i=0; i<fishPlates.Length; i++) {
			fishPlates [i].serveReadyItems ();
		}
		for (int i=0; i<shashlikPlates.Length; i++) {
			shashlikPlates [i].serveReadyItems ();
		}
		for (int i=0; i<chiniesRicePlates.Length; i++) {
			chiniesRicePlates [i].serveReadyItems ();
		}
		for (int i = 0; i < dosaPlates.Length; i++) {
			dosaPlates [i].serveReadyItems ();
		}
		for (int i = 0; i < pooriPlates.Length; i++) {
			pooriPlates [i].serveReadyItems ();
		}
		for (int i = 0; i < prathaPlates.Length; i++) {
			prathaPlates [i].serveReadyItems ();
		}
		for (int i = 0; i < jalaibiPlates.Length; i++) {
			jalaibiPlates [i].serveReadyItems ();
		}
		for (int i = 0; i < shawarmaPlates.Length; i++) {
			shawarmaPlates [i].serveReadyItems ();
		}
		for (int i = 0; i < mandiPlates.Length; i++) {
			mandiPlates [i].serveReadyItems ();
		}
		for (int i = 0; i < skewerPlates.Length; i++) {
			skewerPlates [i].serveReadyItems ();
		}
		for (int i = 0;i < temporaPlates.Length;i++) {
			temporaPlates [i].serveReadyItems ();
		}
	}
}
