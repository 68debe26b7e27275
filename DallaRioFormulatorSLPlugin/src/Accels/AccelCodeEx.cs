/*
 * Holds a tree of key-code sequences, each ending in a command id. Add walks a sequence, creating
 * child nodes as needed, and stores the id on the last node. Remove walks it back and prunes
 * branches left empty. ProcAccel matches the keys typed so far and answers cancel, wait or
 * execute.
 */
using System.Collections.Generic;

namespace DallaRio.Formulator.SLPlugin.Accels
{
    public class AccelCodeEx
    {
        /// <summary>
        /// Modifier flags sit above the low 16 bits of a code. HK_Key_All masks that whole modifier
        /// region.
        /// </summary>
        public const uint HK_Key_All = 0x7FFF0000;
        public const uint HK_Key_None = 0x00000000;
        public const uint HK_Key_Ctrl = 0x00010000;
        public const uint HK_Key_Alt = 0x00020000;
        public const uint HK_Key_Shift = 0x00040000;
        public const int HK_AccelCode_Cancel = 0x00000000;
        public const int HK_AccelCode_Wait = 0x00000001;
        public const int HK_AccelCode_Exec = 0x00000002;

        /// <summary>
        /// Children keyed by the next code, null on a leaf. VerifyAccel treats a node as valid only
        /// when exactly one of acMap and id is set.
        /// </summary>
        private Dictionary<uint, AccelCodeEx> acMap;
        private string id;
        protected bool Add(string id, List<uint> acs)
        {
            AccelCodeEx map = this; // map - curr map in recursive
            AccelCodeEx subMap;
            foreach (uint ac in acs)
            {
                if (map.acMap == null)
                    map.acMap = new Dictionary<uint, AccelCodeEx>();

                subMap = null;
                if (!map.acMap.TryGetValue(ac, out subMap))
                {
                    subMap = new AccelCodeEx();
                    map.acMap.Add(ac, subMap);
                }
                map = subMap;
            }
            map.id = id;
            return true;
        }
        /// <summary>
        /// Returns how many children this node keeps, and 0 tells the caller to drop it. A node
        /// with no children returns 0 at once, so its parent prunes it.
        /// </summary>
        protected int Remove(List<uint> acs, int i)
        {
            if (acMap == null)
                return 0;
            // The sequence ends at an inner node: only its id goes, the longer sequences stay.
            if (i == acs.Count)
            {
                id = null;
                return acMap.Count;
            }

            AccelCodeEx subMap = null;
            if (acMap.TryGetValue(acs[i], out subMap))
            {
                if (subMap.Remove(acs, i + 1) == 0)
                    acMap.Remove(acs[i]);
            }

            return acMap.Count;
        }
        protected bool VerifyAccel()
        {
            return ((acMap == null && id != null) || (acMap != null && id == null));
        }
        /// <summary>
        /// Example with [Ctrl|K, X] bound: [Ctrl|K] gives Wait, [Ctrl|K, X] gives Exec with the id,
        /// and [Ctrl|K, Y] gives Cancel. An empty tree gives Cancel, because its root has neither
        /// children nor an id.
        /// </summary>
        protected int ProcAccel( List<uint> seq, out string id )
        {
            id = null;
            AccelCodeEx map = this;
            for ( int i = 0; i < seq.Count; ++i )
            {
                if (!map.VerifyAccel())
                    return HK_AccelCode_Cancel;

                // Reaching a leaf ends the walk early, so keys typed after a complete sequence are
                // ignored and the sequence still executes.
                if (map.acMap == null)
                    break;

                AccelCodeEx subMap = null;
                if (!map.acMap.TryGetValue(seq[i], out subMap))
                {
                    return HK_AccelCode_Cancel;
                }

                map = subMap;
            }

            if (!map.VerifyAccel())
                return HK_AccelCode_Cancel;
            if (map.id == null)
            {
                return HK_AccelCode_Wait;
            }

            id = map.id;
            return HK_AccelCode_Exec;
        }
    }
}
