/*
 * Keeps one shared engine per engine type and address in a static dictionary, creating a
 * LocalEngine or WebEngine on first request. The same dictionary holds one of those engines under
 * a reserved key as the process-wide default.
 */
using System.Collections.Generic;

namespace ValnoLia.U3.BussinessLayer
{
    public class EngineProcessor
    {
        private const string DEFAULT = "default";
        /// <summary>
        /// Holds both the cached engines, keyed as "&lt;EngineType&gt;-&lt;address&gt;", and the
        /// default engine under the key "default". For example, Local with address "a" is stored as
        /// "Local-a".
        /// </summary>
        private static Dictionary<string, IEngine> engines = new Dictionary<string, IEngine>();

        private EngineProcessor() 
        {

        }

        public static IEngine DefaultEngine 
        {
            get 
            {
                // Returns null until InitializeDefaultEngine has run.
                if (engines.ContainsKey(DEFAULT)) 
                {
                    return engines[DEFAULT];
                }
                return null;
            }
        }

        public static IEngine GetEngine(EngineType engine, string address) 
        {

            string tag = engine.ToString() + "-" + address;
            if (!engines.ContainsKey(tag)) 
            {
                switch (engine) 
                {
                    case EngineType.Local:
                        engines.Add(tag, new LocalEngine(address));
                        break;
                    case EngineType.Web:
                        engines.Add(tag, new WebEngine(address));
                        break;
                    // Types other than Local and Web are not cached and yield null, which
                    // InitializeDefaultEngine would then store as the default.
                    default:
                        return null;                        
                }
            }
            return engines[tag];
        }

        public static IEngine InitializeDefaultEngine(EngineType engine, string address) 
        {
            IEngine de = GetEngine(engine, address);
            // A later call replaces the default, while the earlier engine stays cached under its
            // own key.
            if (!engines.ContainsKey(DEFAULT)) 
            {
                engines.Add(DEFAULT, de);
            }
            else 
            {
                engines[DEFAULT] = de;
            }
            return de;
        }

    }
}
