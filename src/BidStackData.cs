/*
 * Serializable value types describing a bid ad: its ad and click URLs, format, tag ID, duration
 * and a nested width and height size.
 */
using System;
using cyberio;

namespace cyberio
{
    [Serializable]
    public struct BidStackData
    {
        public string id;
        public string ad_url;
        public string click_url;
        public BidStackSize size;
        public string format;
        public int tag_id;
        public int duration;
    }
    
    [Serializable]
    public struct BidStackSize
    {
        public int width;
        public int height;
    }
    
}
