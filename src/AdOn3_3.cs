/// <summary>
/// Sweet add-on of the jalaibi plates (their last add-on, after AdOn1_3).
/// </summary>
public class AdOn3_3 : Sweets {
}
