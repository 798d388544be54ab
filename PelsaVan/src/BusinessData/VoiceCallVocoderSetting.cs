/*
 * Holds two integer settings behind plain properties, with no checks and zero as the value until
 * set.
 */
namespace PelsaVan.BusinessData
{
    public class VoiceCallVocoderSetting
    {
        private int dmrVocoder;
        private int motoloraCRC;

        public int DMRVocoder
        {
            get { return dmrVocoder; }
            set { dmrVocoder = value; }
        }
        public int MotoloraCRC
        {
            get { return motoloraCRC; }
            set { motoloraCRC = value; }
        }
    }
}
