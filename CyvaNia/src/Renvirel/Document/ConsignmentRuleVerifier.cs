/*
 * Checks a consignment's page count against envelope rules. Up to 10 pages need at least a C5_6
 * envelope, and more pages need C_4; a C_4 envelope also passes where C5_6 would do. The count and
 * envelope are fixed at construction, and counts below 1 make the envelope checks throw.
 */
using System;
using Renvirel;
using Renvirel.Settings;
using CyvaNia;

namespace Renvirel.Document {
    class ConsignmentRuleVerifier {
        
        public const int E_PAGE_COUNT_GREATER_THAN_MAX_PAGE_COUNT = 1;
        public const int MAX_PAGE_COUNT_IN_C5_6 = 10;
        public const int MAX_PAGE_COUNT_IN_C4 = 80;
        private readonly int pageCount;
        private readonly EnvelopType envelop;

        public ConsignmentRuleVerifier(int pageCount, EnvelopType envelop) {
            this.pageCount = pageCount;
            this.envelop = envelop;
        }

        /// <summary>
        /// For example, 12 pages need C_4, so a C5_6 envelope fails, while 8 pages need C5_6, so
        /// either envelope passes.
        /// </summary>
        public bool IsEnvelopTypeRight {
            get {
                EnvelopType minimumNeededEnvelopType = GetMinimumNeededEnvelopType(pageCount);
                if (minimumNeededEnvelopType == envelop) {
                    return true;
                }
                if (minimumNeededEnvelopType == EnvelopType.C5_6 && envelop == EnvelopType.C_4) {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// This is a separate ceiling: the minimum-type rule returns C_4 for any count above 10, so
        /// only this check catches counts above 80.
        /// </summary>
        public bool IsPageCountNotGreaterThanMaximumPageCountInC4 {
            get { return pageCount <= MAX_PAGE_COUNT_IN_C4; }
        }

        private static EnvelopType GetMinimumNeededEnvelopType(int pageCount) {
            if (pageCount < 1) {
                throw new ArgumentOutOfRangeException("pageCount", "Page count has to greater than 0.");
            }
            if (pageCount <= MAX_PAGE_COUNT_IN_C5_6) {
                return EnvelopType.C5_6;
            }
            return EnvelopType.C_4;
        }

        public EnvelopType GetMinimumNeededEnvelopType() {
            return GetMinimumNeededEnvelopType(pageCount);
        }
    }
}
