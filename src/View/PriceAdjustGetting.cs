namespace TelteTor.View
{
    /// <summary>
    /// Turns the texts of the bid-setting editors into the numbers PriceAdjustSetting keeps; the
    /// counterpart of the text-to-number half of TaskTimeInit, whose mapping it uses, so a saved
    /// setting reads back the same.
    /// </summary>
    internal class PriceAdjustGetting
    {
        /// <summary>普通/标准/快速/异地 → 0 to 3.</summary>
        public int GetSpeed(string value)
        {
            return TaskTimeInit.GetSpeed(value);
        }

        /// <summary>The "超过则" choice → 0 to 3.</summary>
        public int GetIAfterOver(string value)
        {
            return TaskTimeInit.GetIAfterOver(value);
        }

        /// <summary>第一…第八 → 1 to 8, 忽略 → 0.</summary>
        public int GetIRank(string value)
        {
            return TaskTimeInit.GetIRank(value);
        }
    }
}
