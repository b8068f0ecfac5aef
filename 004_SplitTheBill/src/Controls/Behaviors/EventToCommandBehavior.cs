/*
 * Subscribes by reflection to the event that EventName names on the attached view, and when it
 * fires runs Command with the event args, converted first if a Converter is set. The behavior
 * copies the view's BindingContext and follows its changes, so Command and Converter can bind to
 * the view's view model. EventName is read once, at attach, so it must be set before then.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace SplitTheBill.Controls.Behaviors
{
	/// <summary>
	/// Runs a command when the view raises the named event, with the event args passed through
	/// the converter as the command parameter.
	/// </summary>
	public class EventToCommandBehavior : Behavior<View>
	{
		public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

		public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

		public static readonly BindableProperty ConverterProperty = BindableProperty.Create(nameof(Converter), typeof(IValueConverter), typeof(EventToCommandBehavior));

		private View _view;
		private EventInfo _eventInfo;
		private Delegate _handler;

		public string EventName
		{
			get { return (string)GetValue(EventNameProperty); }
			set { SetValue(EventNameProperty, value); }
		}

		public ICommand Command
		{
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		public IValueConverter Converter
		{
			get { return (IValueConverter)GetValue(ConverterProperty); }
			set { SetValue(ConverterProperty, value); }
		}

		protected override void OnAttachedTo(View view)
		{
			base.OnAttachedTo(view);
			_view = view;
			BindingContext = view.BindingContext;
			view.BindingContextChanged += OnViewBindingContextChanged;
			// An unknown event name gives null here, and the next line then throws.
			_eventInfo = view.GetType().GetRuntimeEvent(EventName);
			// OnEvent takes (object, object), so it fits the handler type of any event whose args
			// are a reference type.
			_handler = GetType().GetTypeInfo().GetDeclaredMethod(nameof(OnEvent)).CreateDelegate(_eventInfo.EventHandlerType, this);
			_eventInfo.AddEventHandler(view, _handler);
		}

		protected override void OnDetachingFrom(View view)
		{
			// Removal needs the same delegate instance that was added, which is why it is kept in
			// _handler.
			_eventInfo.RemoveEventHandler(view, _handler);
			view.BindingContextChanged -= OnViewBindingContextChanged;
			_view = null;
			base.OnDetachingFrom(view);
		}

		private void OnViewBindingContextChanged(object sender, EventArgs e)
		{
			BindingContext = _view.BindingContext;
		}

		private void OnEvent(object sender, object eventArgs)
		{
			var parameter = Converter == null ? eventArgs : Converter.Convert(eventArgs, typeof(object), null, null);
			// A null command, or one that refuses the parameter, drops the event.
			if (Command != null && Command.CanExecute(parameter))
			{
				Command.Execute(parameter);
			}
		}
	}
}
