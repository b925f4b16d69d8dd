using UnityEngine;

/// <summary>
/// Turns on one table layout at start, chosen by ItemsEconomy.instance.gpNumber. Expects at least
/// two entries in tables.
/// </summary>
public class TableDecider : MonoBehaviour
{
    public GameObject[] tables;
    // Start is called before the first frame update
    void Start()
    {

        // A gpNumber of 0 or 1 (or negative) picks the first layout; 2 and above pick the second.
        if (ItemsEconomy.instance.gpNumber < 2)
        {
            tables[0].SetActive(true);
        }
        else
        {
            tables[1].SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
