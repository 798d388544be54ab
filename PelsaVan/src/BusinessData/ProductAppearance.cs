namespace PelsaVan.BusinessData
{
    /// <summary>
    /// This class is used for saving product package and product color.
    /// </summary>
    public class ProductAppearance
    {
        /// <summary>
        /// Colour is free text and package is a plain integer code; neither value is checked.
        /// </summary>
        private string productColor;
        private int    productPackage;

        /// <summary>
        /// Color of an ME
        /// </summary>
        public string ProductColor
        {
            get { return productColor; }
            set { productColor = value; }
        }

        /// <summary>
        /// Product package
        /// </summary>
        public int ProductPackage
        {
            get { return productPackage; }
            set { productPackage = value; }
        }
    }
}
