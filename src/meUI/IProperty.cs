namespace meUI
{
    /// <summary>
    /// A panel that can be shown and hidden; UIProperty (plain classes) and UIMonoProperty
    /// (components) implement it.
    /// </summary>
    public interface IProperty
    {
        void Show();
        void Hide();
    }
}
