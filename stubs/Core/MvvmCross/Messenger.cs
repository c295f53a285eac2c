// Stand-in for MvvmCross's Messenger plugin: delivers messages to subscribers on the publisher's
// thread or on the main thread. A subscription lives as long as its token is referenced or until
// the token is disposed.
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Base;

namespace MvvmCross.Plugin.Messenger
{
    /// <summary>
    /// Subscriptions match the exact type a message is published as, and they are held through weak
    /// references to their tokens, with dead ones dropped on each Publish. MvvmCross's Subscribe
    /// also takes a strong-reference option and a tag filter, and this stub has neither.
    /// </summary>
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender ?? throw new ArgumentNullException(nameof(sender));
        }

        public object Sender { get; }
    }

    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action _unsubscribe;

        internal MvxSubscriptionToken(Delegate deliveryAction, Action unsubscribe)
        {
            DeliveryAction = deliveryAction;
            _unsubscribe = unsubscribe;
        }

        internal Delegate DeliveryAction { get; }

        public void Dispose() => _unsubscribe();
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction)
            where TMessage : MvxMessage;

        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction)
            where TMessage : MvxMessage;

        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        private sealed class Subscription
        {
            public Type MessageType;
            public WeakReference<MvxSubscriptionToken> WeakToken;
        }

        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction)
            where TMessage : MvxMessage =>
            Add(deliveryAction);

        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction)
            where TMessage : MvxMessage =>
            Add<TMessage>(message => Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>().ExecuteOnMainThreadAsync(() => deliveryAction(message)));

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            List<MvxSubscriptionToken> tokens;
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => !s.WeakToken.TryGetTarget(out _));
                tokens = _subscriptions
                    .Where(s => s.MessageType == typeof(TMessage))
                    .Select(s => s.WeakToken.TryGetTarget(out var token) ? token : null)
                    .Where(token => token != null)
                    .ToList();
            }

            foreach (var token in tokens)
                ((Action<TMessage>)token.DeliveryAction)(message);
        }

        private MvxSubscriptionToken Add<TMessage>(Action<TMessage> deliveryAction)
        {
            Subscription subscription = null;
            var token = new MvxSubscriptionToken(deliveryAction, () =>
            {
                lock (_subscriptions)
                    _subscriptions.Remove(subscription);
            });
            subscription = new Subscription
            {
                MessageType = typeof(TMessage),
                WeakToken = new WeakReference<MvxSubscriptionToken>(token)
            };
            lock (_subscriptions)
                _subscriptions.Add(subscription);
            return token;
        }
    }
}
