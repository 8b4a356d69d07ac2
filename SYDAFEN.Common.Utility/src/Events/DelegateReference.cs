using System;
using System.Reflection;

namespace SYDAFEN.Common.Utility.Events
{
    /// <summary>
    /// Holds a delegate strongly when keepReferenceAlive is set, otherwise only a weak reference to
    /// its target, so the subscription does not keep the subscriber alive. Target is null once the
    /// subscriber has been collected.
    /// </summary>
    public class DelegateReference : IDelegateReference
    {
        private readonly Delegate _delegate;
        private readonly WeakReference _weakReference;
        private readonly MethodInfo _method;
        private readonly Type _delegateType;

        public DelegateReference(Delegate @delegate, bool keepReferenceAlive)
        {
            // A static method has no target to hold weakly, so it is always kept.
            if (keepReferenceAlive || @delegate.Target == null)
            {
                _delegate = @delegate;
            }
            else
            {
                _weakReference = new WeakReference(@delegate.Target);
                _method = @delegate.Method;
                _delegateType = @delegate.GetType();
            }
        }

        public Delegate Target
        {
            get
            {
                if (_delegate != null)
                    return _delegate;
                var target = _weakReference.Target;
                return target != null ? Delegate.CreateDelegate(_delegateType, target, _method) : null;
            }
        }
    }
}
