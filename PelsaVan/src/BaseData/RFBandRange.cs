/*
 * Carries one RF band range as five integer properties. Each property is backed by a private field
 * and is read and set with no checks, so the object does nothing beyond storing the values callers
 * assign.
 */
namespace PelsaVan.BaseData
{
    /// <summary>
    /// RF 대역 범위 정보
    /// </summary>
    public class RFBandRange
    {
        private int mBandTypeID;
        private int mRxTx;
        private int mRandNo;
        /// <summary>
        /// Nothing ties MinFreq to MaxFreq, so either bound can be set first and they are never
        /// compared.
        /// </summary>
        private int mMinFreq;
        private int mMaxFreq;

        public int BandTypeID
        {
            get { return this.mBandTypeID; }
            set { this.mBandTypeID = value; }
        }

        public int RxTx
        {
            get { return this.mRxTx; }
            set { this.mRxTx = value; }
        }

        public int RandNo
        {
            get { return this.mRandNo; }
            set { this.mRandNo = value; }
        }

        public int MinFreq
        {
            get { return this.mMinFreq; }
            set { this.mMinFreq = value; }
        }

        public int MaxFreq
        {
            get { return this.mMaxFreq; }
            set { this.mMaxFreq = value; }
        }
    }
}
