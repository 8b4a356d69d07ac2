/*
 * Identity for a subscription. Each instance gets a fresh Guid, and two tokens are equal only when
 * their Guids match, so a token can be used as a dictionary or list key.
 */
using System;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    public class SubscriptionToken : IEquatable<SubscriptionToken>
	{
		private readonly Guid _token;

        public SubscriptionToken()
		{
			_token = Guid.NewGuid();
		}

		public bool Equals(SubscriptionToken other)
		{
			if (other == null)
			{
			    return false;
			}

			return Equals(_token, other._token);
		}

		public override bool Equals(object obj)
		{
		    if (ReferenceEquals(this, obj))
			{
			    return true;
			}

		    return Equals(obj as SubscriptionToken);
		}

		public override int GetHashCode()
		{
			return _token.GetHashCode();
		}
	}
}
