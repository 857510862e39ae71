// Stand-in for the Daikon Forge GUI library (df* types): controls that keep what the scripts set and
// signal clicks and value changes as the library does. Plain, written from the callers; nothing is
// drawn.
using UnityEngine;

public class dfControl : MonoBehaviour
{
    public bool IsVisible { get; set; } = true;

    /// <summary>A click signals OnClick(control, args) to the scripts on this object and on each of
    /// its parents.</summary>
    public void Click() => Engine.SendUpwards(gameObject, "OnClick", this, new dfMouseEventArgs());
}

public class dfMouseEventArgs { }

public class dfPanel : dfControl { }

public class dfButton : dfControl { }

public class dfTextureSprite : dfControl { }

public class dfLabel : dfControl
{
    public string Text { get; set; } = "";
}

public class dfProgressBar : dfControl
{
    float value;

    /// <summary>A change signals OnValueChanged(control, value) upward, as a click does.</summary>
    public float Value
    {
        get => value;
        set
        {
            if (this.value == value) return;
            this.value = value;
            Engine.SendUpwards(gameObject, "OnValueChanged", this, value);
        }
    }
}

/// <summary>A carousel of its child items; selectedIndex is the item in front.</summary>
public class dfCoverflow : dfControl
{
    public int selectedIndex;
}
