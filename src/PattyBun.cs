/// <summary>
/// The burger bun: tapped, Bun sends a copy (name "V-T", price PRICE_OF_PATTY_BUN) to the first
/// patty plate holding a patty and no AdOn1 yet.
/// </summary>
public class PattyBun : Bun
{
}
