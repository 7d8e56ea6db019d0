/*
 * Copies the account data of a server user response onto the user object held by the settings,
 * then hands that user to the update stream. Store builds the key-value map that the user's
 * ApplyValues takes. On the way it turns the product into a Subscription and the provider string
 * into the PaymentProvider enum.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// Applies the server's account data to the user and publishes the user.
    /// </summary>
    public class UserResponseHandler
    {
        private readonly IUpdates<User> _updates;
        private readonly User _user;

        public UserResponseHandler(IUpdates<User> updates, ISettingsProvider settings)
        {
            _updates = updates;
            // The user is taken once, at construction, and every Store call updates this same
            // object.
            _user = settings.User;
        }

        /// <summary>
        /// A null response, as a fetch without user section gives, changes nothing.
        /// </summary>
        public void Store(UserResponse response)
        {
            if (response == null)
            {
                return;
            }

            _user.ApplyValues(new Dictionary<string, object>
            {
                { "name", response.Name },
                { "email", response.Email },
                { "avatar", response.Avatar },
                { "email_confirmed", response.EmailConfirmed },
                { "terms_accepted_at", response.TermsAcceptedAt },
                { "channel", response.Channel },
                { "subscription", ToSubscription(response.Product) },
            });
            // The user is published only after the values are applied, so the update carries the
            // new account data.
            _updates.Update(_user);
        }

        private static Subscription ToSubscription(Data.WunderAPI.Dto.Product product)
        {
            if (product == null)
            {
                // With no product, the user's subscription value becomes null.
                return null;
            }

            // IsMember defaults to false when the server leaves it out. Admin name and id are both
            // null when no admin is given.
            return new Subscription
            {
                ProductId = product.ProductId,
                ExpiresAt = product.ExpiresAt,
                ExpiredAt = product.ExpiredAt,
                Canceled = product.Canceled,
                Value = product.Value,
                Provider = ToPaymentProvider(product.Provider),
                ManageLink = product.ManageLink,
                Recurring = product.Recurring,
                IsMember = product.IsMember ?? false,
                Admin = product.Admin == null ? null : product.Admin.Name,
                AdminId = product.Admin == null ? null : product.Admin.Id,
            };
        }

        private static PaymentProvider ToPaymentProvider(string provider)
        {
            switch (provider)
            {
                case Data.WunderAPI.Dto.Product.PaymentProvider.iOSAppStore: return PaymentProvider.iOSAppStore;
                case Data.WunderAPI.Dto.Product.PaymentProvider.MacAppStore: return PaymentProvider.MacAppStore;
                case Data.WunderAPI.Dto.Product.PaymentProvider.GooglePlay: return PaymentProvider.GooglePlay;
                case Data.WunderAPI.Dto.Product.PaymentProvider.Adyen: return PaymentProvider.Adyen;
                case Data.WunderAPI.Dto.Product.PaymentProvider.Telekom: return PaymentProvider.Telekom;
                // Any other string, null included, maps to Unknown rather than failing.
                default: return PaymentProvider.Unknown;
            }
        }
    }
}
