namespace Support
{
    /// <summary>
    /// StepRunner's base: holds the token that starts the loader on the device.
    /// </summary>
    internal abstract class ValueHolder
    {
        protected string Symbols = StringResources.Get(505);
    }
}
