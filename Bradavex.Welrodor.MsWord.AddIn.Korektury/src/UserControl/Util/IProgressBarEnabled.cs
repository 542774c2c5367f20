namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.UserControl.Util
{
    /// <summary>
    /// A control that shows the progress of a long job; the job may call it from its own thread.
    /// </summary>
    public interface IProgressBarEnabled
    {
        void PrepareProgressBar(int maxValue);

        void UpdateProgressBar(double currentValue);

        void FinishProgressBar();
    }
}
