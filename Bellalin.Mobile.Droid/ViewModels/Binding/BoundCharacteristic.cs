namespace Bellalin.Mobile.ViewModels.Binding
{
    /// <summary>Which characteristic of a control a value is bound to (BindingBuilder ForCharacteristic).</summary>
    public enum BoundCharacteristic
    {
        Default,
        Text,
        Visibility,
        Enabled,
        Click,
        Checked
    }
}
