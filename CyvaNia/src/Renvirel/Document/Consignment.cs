/*
 * Holds one consignment as its address page together with the start page and page count it spans,
 * all fixed at construction.
 */
namespace Renvirel.Document {
    class Consignment {

        public readonly ConsignmentPage AddressPage;
        public readonly int StartPage;
        public readonly int PageCount;

        public Consignment(ConsignmentPage addressPage, int startPage, int pageCount) {
            AddressPage = addressPage;
            StartPage = startPage;
            PageCount = pageCount;
        }
    }
}
