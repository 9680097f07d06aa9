namespace meInterface
{
    /// <summary>
    /// Marks what a customer keeps as its location reference: the table location serving it (cast
    /// back to meCustomerLocation) or the customer itself.
    /// </summary>
    public interface IReference
    {
    }
}
