/*
 * Names the measures that a run can report and that the window lists for checking.
 */
namespace ESNWinFormsRP
{
    public enum Metrics
    {
        MSE,
        MAE,
        MAPE,
        SimpleProfit,
        AdvancedProfit,
        CorrectInc,
        CorrectDec,
        RealDiff,
        StdDev
    }
}
