namespace DallaRio.Formulator.SLPlugin.Accels
{
    /// <summary>
    /// What Accelerator.Translate makes of ProcAccel's answer: an unknown sequence is only
    /// accepted (and cleared), a known prefix is kept for the next key, a full sequence is run.
    /// </summary>
    public static class AccelResult
    {
        public const int Accepted = AccelCodeEx.HK_AccelCode_Cancel;
        public const int AcceptedAndProcessed = AccelCodeEx.HK_AccelCode_Wait;
        public const int Processed = AccelCodeEx.HK_AccelCode_Exec;
    }
}
