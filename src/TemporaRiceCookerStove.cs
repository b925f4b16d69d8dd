/// <summary>
/// Stove for TemporaRice, unlocked and sped up by TemporaRiceStoveUpgrade.
/// </summary>
public class TemporaRiceCookerStove : TemporaStove {

	protected override string unlockKey () { return GameConstants.unlockTemporaRiceCookerStove; }
	public override float getCookingTime () { return ItemsEconomy.instance.TIMER_OF_COOKING_TEMPORA_RICE_STOVE; }
	public override float getBurningTime () { return ItemsEconomy.instance.TIMER_OF_BURNIG_TEMPORA_RICE_STOVE; }
}
