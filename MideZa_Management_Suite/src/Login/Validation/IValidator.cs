namespace Login.Validation
{
    /// <summary>
    /// The outcome of one start-test check, as the validation manager lists it.
    /// </summary>
    public interface IValidator
    {
        bool IsError { get; }
        bool IsWarning { get; }
        string Message { get; }
    }
}
