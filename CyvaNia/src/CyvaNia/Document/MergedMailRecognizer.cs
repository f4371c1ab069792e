/*
 * Decides whether a set of consignments and their address pages forms a merged mail: at least two
 * address pages, with every consignment having the same page count. The constructor stores both
 * lists by reference and builds two results right away, grouping consignment start pages by page
 * count and collecting the address pages that fail hard validation. All queries read these two
 * prebuilt results together with the live count of address pages. Changes made to the lists after
 * construction therefore do not update the grouping or the invalid set.
 */
using System.Collections.Generic;
using Renvirel.Document;

namespace CyvaNia.Document
{
    internal class MergedMailRecognizer
    {
        private readonly List<Consignment> consignments;
        private readonly List<ConsignmentPage> addressPages;

        /// <summary>
        /// Keys are page counts, and each value lists the start pages of the consignments with that
        /// count. For example, consignments (2 pages, start 1) and (2 pages, start 3) give {2: [1,
        /// 3]}, a single key, which is what IsMergedMail requires.
        /// </summary>
        public Dictionary<int, List<int>> ConsignmentPagesStartByPageCount { get; private set; }
        /// <summary>
        /// Combines the live address page count with the invalid set built in the constructor.
        /// </summary>
        public int ValidAddressCount { get { return addressPages.Count - InvalidAddressPages.Count; } }
        public List<ConsignmentPage> InvalidAddressPages { get; private set; }
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public MergedMailRecognizer(List<Consignment> consignments, List<ConsignmentPage> addressPages)
        {
            this.consignments = consignments;
            this.addressPages = addressPages;
            InitFields();
        }

        /// <summary>
        /// Inicializalja a tagváltozókat.
        /// </summary>
        private void InitFields()
        {
            ConsignmentPagesStartByPageCount = new Dictionary<int, List<int>>();
            foreach (var consignment in consignments)
            {
                if (!ConsignmentPagesStartByPageCount.ContainsKey(consignment.PageCount))
                {
                    ConsignmentPagesStartByPageCount.Add(consignment.PageCount, new List<int> { consignment.StartPage });
                }
                else
                {
                    ConsignmentPagesStartByPageCount[consignment.PageCount].Add(consignment.StartPage);
                }
            }


            InvalidAddressPages = new List<ConsignmentPage>();
            foreach (var addressPage in addressPages)
            {
                // Hard validation alone decides membership here; the soft mode is only a
                // percentage test on top of this result.
                if (!addressPage.IsValidAddressPageByHardValidation())
                {
                    InvalidAddressPages.Add(addressPage);
                }
            }
        }

        /// <summary>
        /// Megállapítja, hogy legfeljebb egy címoldal van-e.
        /// </summary>
        public bool ContainsOnlyOneOrZeroConsignment() { return addressPages.Count < 2; }

        /// <summary>
        /// Megállapítja, hogy több küldemény van-e, és mindegyik azonos oldalszámú-e.
        /// </summary>
        public bool IsMergedMail() { return !ContainsOnlyOneOrZeroConsignment() && ConsignmentPagesStartByPageCount.Count == 1; }

        /// <summary>
        /// Megállapítja, hogy van-e a címoldalak közt olyan amelyik nem címoldal.
        /// </summary>
        public bool HasInvalidAddressPage() { return addressPages.Count != ValidAddressCount; }

        /// <summary>
        /// Megállapítja, hogy az érvényes címoldalak százalékos aránya eléri-e a megadott minimumot.
        /// </summary>
        public bool CanUseSoftAddressValidationMode(double minValidAddressPercentage)
        {
            // Example: 8 valid pages out of 10 give 80.0, which meets a minimum of 75. With zero
            // address pages the division is 0/0, which is NaN, so the comparison is false.
            return ((double)ValidAddressCount / addressPages.Count * 100.0 >= minValidAddressPercentage);
        }
    }
}
