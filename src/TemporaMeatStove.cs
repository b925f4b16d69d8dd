/// <summary>
/// Stove for TemporaMeat, unlocked and sped up by TemporaMeatStoveUpgrade.
/// </summary>
public class TemporaMeatStove : TemporaStove {

	protected override string unlockKey () { return GameConstants.unlockTemporaMeatStoves; }
	public override float getCookingTime () { return ItemsEconomy.instance.TIMER_OF_COOKING_TEMPORA_MEAT_STOVE; }
	public override float getBurningTime () { return ItemsEconomy.instance.TIMER_OF_BURNING_TEMPORA_MEAT_STOVE; }
}
