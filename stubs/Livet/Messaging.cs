// Stands in for Livet's messaging. No Blend/Interactivity is served here, so the messenger itself
// carries out each message; message keys are kept but not used.
using System;
using System.Linq;
using System.Windows;

namespace Livet.Messaging
{
    public class InteractionMessage
    {
        public InteractionMessage(string messageKey = null)
        {
            MessageKey = messageKey;
        }

        public string MessageKey { get; private set; }
    }

    /// <summary>
    /// Only Modal exists in this stub, unlike Livet, whose enum also offers other modes such as
    /// Normal.
    /// </summary>
    public enum TransitionMode
    {
        Modal
    }

    public class TransitionMessage : InteractionMessage
    {
        public TransitionMessage(Type windowType, ViewModel transitionViewModel, TransitionMode mode, string messageKey = null)
            : base(messageKey)
        {
            WindowType = windowType;
            TransitionViewModel = transitionViewModel;
            Mode = mode;
        }

        public Type WindowType { get; private set; }

        public ViewModel TransitionViewModel { get; private set; }

        public TransitionMode Mode { get; private set; }
    }

    public class ConfirmationMessage : InteractionMessage
    {
        public ConfirmationMessage(string text, string caption, MessageBoxImage image, MessageBoxButton button, string messageKey = null)
            : base(messageKey)
        {
            Text = text;
            Caption = caption;
            Image = image;
            Button = button;
        }

        public string Text { get; private set; }

        public string Caption { get; private set; }

        public MessageBoxImage Image { get; private set; }

        public MessageBoxButton Button { get; private set; }

        /// <summary>
        /// Yes or OK is true, No is false, Cancel is null.
        /// </summary>
        public bool? Response { get; set; }
    }

    public class InteractionMessenger
    {
        readonly ViewModel owner;

        public InteractionMessenger(ViewModel owner)
        {
            this.owner = owner;
        }

        public void Raise(InteractionMessage message)
        {
            if (message is TransitionMessage transition)
                Transition(transition);
            else if (message is ConfirmationMessage confirmation)
                Confirm(confirmation);
            else if (message is Windows.WindowActionMessage action && action.Action == Windows.WindowAction.Close)
                Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.DataContext == owner)?.Close();
        }

        static void Transition(TransitionMessage message)
        {
            var window = (Window)Activator.CreateInstance(message.WindowType);
            window.DataContext = message.TransitionViewModel;
            // The owner is any active window other than the new one, or null when no window is
            // active.
            window.Owner = Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive && w != window);
            window.ShowDialog();
            message.TransitionViewModel.Dispose();
        }

        static void Confirm(ConfirmationMessage message)
        {
            switch (MessageBox.Show(message.Text, message.Caption, message.Button, message.Image))
            {
                case MessageBoxResult.Yes:
                case MessageBoxResult.OK:
                    message.Response = true;
                    break;
                case MessageBoxResult.No:
                    message.Response = false;
                    break;
                default:
                    message.Response = null;
                    break;
            }
        }
    }
}

namespace Livet.Messaging.Windows
{
    /// <summary>
    /// Only Close exists in this stub, unlike Livet, which also offers actions such as Maximize,
    /// Minimize and Normal.
    /// </summary>
    public enum WindowAction
    {
        Close
    }

    public class WindowActionMessage : InteractionMessage
    {
        public WindowActionMessage(WindowAction action, string messageKey = null)
            : base(messageKey)
        {
            Action = action;
        }

        public WindowAction Action { get; private set; }
    }
}
