using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Knows the products the customers order. A product's id is its ingredient names in the order
/// the plate takes them, joined by separator (no ingredient name holds it), e.g. "Patty+V-T+AdOn1".
/// Order sprites are found by ingredient name: each sprite of ingridientSprites is named after its
/// ingredient; the four order sprites below, which upgrades swap, stand for SweetStrawberry,
/// TemporaMeat, TemporaRice and the tempora brokely AdOn2_5 when set.
/// </summary>
public class ProductsGame : MonoBehaviour
{
    public static ProductsGame instance;
    public const char separator = '+';

    [Header("Order Sprites")]
    public Sprite[] ingridientSprites = new Sprite[0];
    public Sprite sweetStrawberry;
    public Sprite temporaMeat;
    public Sprite temporaRice;
    public Sprite temporaBrokely;

    private Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        loadSprites();
    }

    /// <summary>Rebuilds the name-to-sprite table from ingridientSprites.</summary>
    public void loadSprites()
    {
        sprites.Clear();
        foreach (Sprite sprite in ingridientSprites)
        {
            if (sprite != null) sprites[sprite.name] = sprite;
        }
    }

    public List<string> getIngridientsList(string id)
    {
        return new List<string>(id.Split(separator));
    }

    /// <summary>The swapped order sprite first (when set), then the table; null for a name with no sprite.</summary>
    public Sprite getSprite(string ingridient)
    {
        Sprite sprite = ingridient == "SweetStrawberry" ? sweetStrawberry : ingridient == "TemporaMeat" ? temporaMeat
            : ingridient == "TemporaRice" ? temporaRice : ingridient == "AdOn2_5" ? temporaBrokely : null;
        if (sprite == null) sprites.TryGetValue(ingridient, out sprite);
        return sprite;
    }
}
