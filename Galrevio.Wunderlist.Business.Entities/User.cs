/*
 * Represents the signed-in user as a journaling entity. The setters for name, email, avatar path
 * and terms acceptance store each value and record it with JournalAdd under a wire key.
 * OnApplyValues copies incoming values straight into the fields without journaling them.
 * Subscription changes go through SetSubscription, which publishes UserProStatusChanged on the
 * shared event hub whenever IsPro flips. The user also serves as an IFriend whose single provider
 * is built from RemoteID.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Business.Entities.Events;

namespace Galrevio.Wunderlist.Business.Entities
{
    public sealed class User : JournalingObject, IFriend
    {
        #region Private and protected

        private string _name;
        private string _email;
        private string _avatarPath;
        private DateTime? _termsAcceptedAt;

        public Provider Provider
        {
            // A new Provider is built on every read, so a later change to RemoteID shows up at
            // once; while RemoteID is null, null is passed in.
            get { return new Provider(RemoteID, Provider.ProviderType.Wunderlist); }
        }

        List<Provider> IFriend.Providers
        {
            get
            {
                // A fresh one-element list is made on each call, so a caller that edits it leaves
                // the user untouched.
                var list = new List<Provider>();
                list.Add(Provider);
                return list;
            }
        }

        #endregion

        #region Public properties
        public string RemoteID { get; set; }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                JournalAdd("name", _name);
            }
        }

        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
                JournalAdd("email", _email);
            }
        }

        /// <summary>
        /// Excluded from XML serialization; only AuthTokenEncrypted is written out.
        /// </summary>
        [XmlIgnore]
        public string AuthToken { get; set; }

        public string AuthTokenEncrypted { get; set; }

        public bool FacebookConnected { get; set; }

        public string AvatarUri { get; set; }

        public void SetAvatarPath(string path)
        {
            _avatarPath = path;
            // Journaled under "avatar", the same key OnApplyValues reads into AvatarUri, so the
            // outgoing value is a path while the incoming one lands in a different property.
            JournalAdd("avatar", _avatarPath);
        }

        public bool EmailConfirmed { get; set; }

        public bool Unregistered { get; set; }

        public string RealtimeChannel { get; set; }

        public DateTime? TermsAcceptedAt
        {
            get
            {
                return _termsAcceptedAt;
            }
            set
            {
                _termsAcceptedAt = value;
                JournalAdd("terms_accepted_at", _termsAcceptedAt);
            }
        }

        public Subscription Subscription { get; set; }

        public void SetSubscription(Subscription value)
        {
            // Pro status is captured before the swap so only a real flip publishes; for example,
            // replacing an expired subscription with null leaves IsPro false both times and raises
            // nothing.
            var originalIsPro = IsPro;
            Subscription = value;
            if (IsPro != originalIsPro)
            {
                Galrevio.Wunderlist.Common.Events.Current.Publish(new UserProStatusChanged(IsPro));
            }
        }

        public bool IsPro
        {
            get
            {
                // Pro only when a subscription exists and has not expired; null or expired both
                // give false.
                return (Subscription != null && !Subscription.IsExpired);
            }
        }

        #endregion

        #region Node object

        protected override void OnApplyValues(Dictionary<string, object> values)
        {
            base.OnApplyValues(values);

            // These branches write backing fields directly and skip JournalAdd, so values applied
            // here are not recorded as local changes.
            if (ShouldApplyValue(values, "avatar"))
            {
                AvatarUri = values["avatar"] as string;
            }
            if (ShouldApplyValue(values, "name"))
            {
                _name = values["name"] as string;
            }
            if (ShouldApplyValue(values, "email"))
            {
                _email = values["email"] as string;
            }
            if (ShouldApplyValue(values, "email_confirmed"))
            {
                EmailConfirmed = (bool)values["email_confirmed"];
            }
            if (ShouldApplyValue(values, "terms_accepted_at"))
            {
                _termsAcceptedAt = (DateTime?)values["terms_accepted_at"];
            }
            if (ShouldApplyValue(values, "channel"))
            {
                RealtimeChannel = values["channel"] as string;
            }
            // Checked with ContainsKey rather than ShouldApplyValue, and routed through
            // SetSubscription so a pro status change still raises the event.
            if (values.ContainsKey("subscription"))
            {
                SetSubscription(values["subscription"] as Subscription);
            }
        }

        #endregion
    }
}
