/*
 * Wraps a list of PriceAdjustSetting entries behind a property that reads or replaces it; it
 * starts as an empty list.
 */
using System.Collections.Generic;

namespace TelteTor.SystemSetting
{
    public class PriceAdjustSetList
    {
        private List<PriceAdjustSetting> priceadjustsetList = new List<PriceAdjustSetting>();
        public List<PriceAdjustSetting> PriceadjustsetList
        {
            get { return this.priceadjustsetList; }
            set { this.priceadjustsetList = value; }
        }
    }
}
