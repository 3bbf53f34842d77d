namespace BusinessObject.CustomProgram.Step
{
    /// <summary>
    /// loop step info
    /// </summary>
    public class LoopStepInfo
    {
        /// <summary>
        /// loop
        /// </summary>
        public int Loop { get; set; }

        /// <summary>
        /// loop to index
        /// </summary>
        public int LoopToIndex { get; set; }

        /// <summary>
        /// loop step index
        /// </summary>
        public int LoopStepIndex { set; get; }

        /// <summary>
        /// loop count
        /// </summary>
        public int LoopCount { set; get; }
    }
}
