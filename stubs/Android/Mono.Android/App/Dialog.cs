// Stand-in for Mono.Android's Android.App.Dialog and AlertDialog: windows over the activity. The host
// lists them on the screen; a tap on a button runs its handler and closes the dialog, and Back goes
// to the key listener, then cancels a cancelable dialog.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.Views;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private IDialogInterfaceOnKeyListener _keyListener;

        public Dialog(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        /// <summary>
        /// What the screen calls the dialog: the dialog fragment showing it, if any.
        /// </summary>
        public string Name { get; set; }
        public Window Window { get; } = new Window();
        public View ContentView { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool CanceledOnTouchOutside { get; private set; } = true;
        public bool IsShowing { get; private set; }

        public event EventHandler DismissEvent;

        public void SetContentView(View view) => ContentView = view;

        public void SetCancelable(bool flag) => Cancelable = flag;

        public void SetCanceledOnTouchOutside(bool cancel) => CanceledOnTouchOutside = cancel;

        public void SetOnKeyListener(IDialogInterfaceOnKeyListener onKeyListener) => _keyListener = onKeyListener;

        public virtual void Show()
        {
            if (IsShowing)
                return;
            IsShowing = true;
            Owner?.Dialogs.Add(this);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            Owner?.Dialogs.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The Back key while this dialog is on top.
        /// </summary>
        public void OnBackPressed()
        {
            if (_keyListener != null && _keyListener.OnKey(this, Keycode.Back, new KeyEvent()))
                return;
            if (Cancelable)
                Dismiss();
        }

        private Activity Owner => Context as Activity ?? Device.TopActivity;
    }

    public class AlertDialog : Dialog
    {
        internal AlertDialog(Context context) : base(context)
        {
        }

        public View CustomTitle { get; internal set; }
        public string Message { get; internal set; }
        public List<(string Text, EventHandler<DialogClickEventArgs> Handler, int Which)> Buttons { get; } = new List<(string, EventHandler<DialogClickEventArgs>, int)>();

        /// <summary>
        /// A tap on a button: the dialog closes and the handler runs.
        /// </summary>
        public void PressButton(int index)
        {
            var button = Buttons[index];
            Dismiss();
            button.Handler?.Invoke(this, new DialogClickEventArgs(button.Which));
        }

        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog _dialog;

            public Builder(Context context)
            {
                _dialog = new AlertDialog(context);
            }

            public Builder SetCustomTitle(View customTitleView)
            {
                _dialog.CustomTitle = customTitleView;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _dialog.Message = message;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                _dialog.SetCancelable(cancelable);
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog.Buttons.Add((text, handler, -1));
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog.Buttons.Add((text, handler, -2));
                return this;
            }

            public AlertDialog Create() => _dialog;

            public AlertDialog Show()
            {
                _dialog.Show();
                return _dialog;
            }
        }
    }
}
