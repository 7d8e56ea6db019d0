// Stand-in for Wunder.OfficeWrapper, the host program's bridge to the contacts of the Outlook
// desktop program, which can't be had here. It holds only what the project's code calls. Off
// Windows there is no Outlook, so it reports only the contacts its caller supplies through
// OutlookContacts.Source; with none supplied, Outlook is not available and there are no contacts.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Wunder.OfficeWrapper
{
    public class OutlookContacts
    {
        /// <summary>
        /// The contacts Outlook holds, or null when there is no Outlook.
        /// </summary>
        public static IEnumerable<Contact> Source { get; set; }

        public bool IsAvailable
        {
            get { return Source != null; }
        }

        public IEnumerable<Contact> GetContacts()
        {
            return Source ?? Enumerable.Empty<Contact>();
        }
    }

    public class Contact
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }

        /// <summary>
        /// The contact's picture, or null when it has none.
        /// </summary>
        public byte[] Picture { get; set; }

        /// <summary>
        /// Writes the picture to path; false when the contact has no picture.
        /// </summary>
        public bool TrySavePicture(string path)
        {
            if (Picture == null)
            {
                return false;
            }
            File.WriteAllBytes(path, Picture);
            return true;
        }
    }
}
