/*
 * Identifies a subscription by a Guid drawn when the token is created, so two tokens are equal
 * only when they hold the same Guid.
 */
namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    using System;

    public class SubscriptionToken : IEquatable<SubscriptionToken>
    {
        private readonly Guid _token;

        public SubscriptionToken()
        {
            _token = Guid.NewGuid();
        }

        #region IEquatable<SubscriptionToken> Members

        public bool Equals(SubscriptionToken other)
        {
            if (other == null)
            {
                return false;
            }

            return Equals(_token, other._token);
        }

        #endregion

        #region Overrides of Object

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // A non-token argument becomes null through as, and Equals(SubscriptionToken) returns
            // false for null.
            return Equals(obj as SubscriptionToken);
        }

        public override int GetHashCode()
        {
            // Hashes the same Guid that Equals compares, so equal tokens always hash alike.
            return _token.GetHashCode();
        }

        #endregion
    }
}
