/// <summary>
/// Sweet add-on of the jalaibi plates (their first add-on).
/// </summary>
public class AdOn1_3 : Sweets {
}
