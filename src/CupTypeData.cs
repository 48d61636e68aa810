/*
 * Plain value pairing a cup type with a string ID and rating.
 */
namespace cyberio {
    public struct CupTypeData {
        public CupTypeID typeId;
        public string id;
        public int rating;
    }
}
