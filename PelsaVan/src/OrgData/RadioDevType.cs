/*
 * Describes a radio device type as a PelsaVan.Business.type_Brand plus an optional type_Model, and
 * builds a display label from the two. A type_Model created without arguments starts with ID 1 and
 * name G4. A RadioDevType created without arguments starts with an empty ID, brand Uni and no
 * model. Clone returns a new RadioDevType with the same brand and ID and the same type_Model
 * reference.
 */
using System;
using RenleVik.Properties;

namespace PelsaVan.OrgData
{
    public class type_Model
    {
        int id = 1;
        string modelName = "G4";

        public type_Model() { }
        /// <summary>
        /// Assigns through the properties, with no checks on the id or the name.
        /// </summary>
        public type_Model(int _id, string _modelName)
        {
            ID = _id;
            ModelName = _modelName;
        }
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public string ModelName
        {
            get { return modelName; }
            set { modelName = value; }
        }
    }
    public class RadioDevType : ICloneable
    {
        /// <summary>
        /// Null by default, in which case BandModel falls back to the U4 text.
        /// </summary>
        type_Model model = null;
        string id = "";
        PelsaVan.Business.type_Brand brand = PelsaVan.Business.type_Brand.Uni;

        public RadioDevType() {}
        public RadioDevType(string _id, PelsaVan.Business.type_Brand _brand, type_Model _model, int _num) 
        {
            ID = _id;
            Brand = _brand;
            Model = _model;
        }

        public string ID 
        {
            get { return id; }
            set { id = value; }
        }
        public PelsaVan.Business.type_Brand Brand 
        {
            get { return brand; }
            set { brand = value; }
        }
        public type_Model Model 
        {
            get { return model; }
            set { model = value; }
        }

        /// <summary>
        /// Not_Raldafen shows the P_17_others resource text. Any other brand shows brand, slash,
        /// model name, e.g. Uni/G4, or brand/U4 when Model is null.
        /// </summary>
        public string BandModel 
        {
            get {
                // This brand check comes first, so a Not_Raldafen entry ignores its model
                // entirely.
                if (brand == PelsaVan.Business.type_Brand.Not_Raldafen)
                {
                    return LKeyU4.P_17_others;
                }
                else
                {
                    if (model != null)
                    {
                        return brand.ToString() + "/" + model.ModelName;
                    }
                    else
                    {
                        return brand.ToString() + "/U4";
                    }

                }
            }
        }

        /// <summary>
        /// Model is shared, not copied, so changing ModelName on the clone's model also changes the
        /// original's.
        /// </summary>
        public object Clone() 
        {
            return new RadioDevType() 
            {
                Brand = brand,
                ID = id,
                Model = model
            };
        }
    }
}
