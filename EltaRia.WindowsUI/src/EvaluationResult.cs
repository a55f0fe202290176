namespace EltaRia.WindowsUI
{
    /// <summary>
    /// The outcome of the licence evaluation at start-up (License.EvaluateLicense).
    /// </summary>
    public enum EvaluationResult
    {
        Continue,
        ExitApplication,
        Failed
    }
}
