/*
 * Builds colon-separated local ids of the form "localId:platform:segment:type:id". The segment is
 * the first eight characters of a GUID taken once, when the class is first used. Ordinary ids use
 * platform "Windows" and a fresh GUID, for example "localId:Windows:xxxxxxxx:Group:<guid>".
 * Prepopulated list ids use "prepopulated" with the given name in place of the GUID, so they
 * repeat for the same name while the process runs.
 */
using System;
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Business.Entities
{
    public static class LocalIdentifier
    {
        private static readonly string _semiRandom = Guid.NewGuid().ToString().Substring(0,8);

        public static string SemiRandom
        {
            get { return _semiRandom; }
        }

        public static string CreatePrePopulatedList(string name)
        {
            return LocalIdentifier.Create("prepopulated", SemiRandom, "List", name);
        }

        public static string Create(JournalingObject entity)
        {
            string typeName;
            // TaskList and all its subclasses map to "List"; other entities use their runtime type
            // name.
            if (entity is TaskList)
            {
                typeName = "List";
            }
            else
            {
                typeName = entity.GetType().Name;
            }
            return LocalIdentifier.Create(typeName);
        }

        public static string Create(string typeName)
        {
            return LocalIdentifier.Create("Windows", LocalIdentifier.SemiRandom, typeName, Guid.NewGuid().ToString());
        }

        private static string Create(string platform, string userId, string type, string localId)
        {
            return string.Format("{0}:{1}:{2}:{3}:{4}", "localId", platform, userId, type, localId);
        }
    }
}
