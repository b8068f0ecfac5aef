// Stand-in for the device's screen and touch: what is on screen as numbered lines, and the input
// that acts on a numbered element as a finger would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using Application = Xamarin.Forms.Application;

namespace AndroidHost
{
    public class Screen
    {
        private const double ScreenHeight = 640;
        private readonly List<string> _lines = new List<string>();
        private readonly List<(string Text, string Verb, Func<string, bool> Act, int Line)> _items = new List<(string, string, Func<string, bool>, int)>();

        private Screen()
        {
        }

        public IReadOnlyList<string> Lines => _lines;

        /// <summary>
        /// What the device shows now: the top dialog, else the visible page.
        /// </summary>
        public static Screen Read()
        {
            var screen = new Screen();
            var dialog = Launcher.Dialogs.LastOrDefault();
            if (dialog != null)
            {
                screen._lines.Add($"== {dialog.Title} ==");
                screen._lines.Add(dialog.Message);
                for (var i = 0; i < dialog.Buttons.Count; i++)
                {
                    var index = i;
                    screen.Add($"<{dialog.Buttons[i].Text}>", _ => dialog.Click(index));
                }
                return screen;
            }
            if (Launcher.SpeechRequest is var (_, _, intent))
            {
                screen._lines.Add($"== listening: {intent.GetStringExtra(global::Android.Speech.RecognizerIntent.ExtraPrompt)} (say TEXT, or back) ==");
                return screen;
            }
            var page = FormsAppCompatActivity.VisiblePage(Application.Current);
            if (page != null)
            {
                screen._lines.Add($"== {page.Title ?? page.GetType().Name} ==");
                screen.Walk(page);
            }
            return screen;
        }

        /// <summary>
        /// Runs the input line's action on the numbered element; false, changing nothing, when the
        /// number is unknown, the verb (when given) does not fit the element or the value cannot be
        /// used.
        /// </summary>
        public bool Act(int number, string argument = null, string verb = null)
        {
            if (number < 1 || number > _items.Count || (verb != null && verb != _items[number - 1].Verb))
            {
                return false;
            }
            return _items[number - 1].Act(argument);
        }

        /// <summary>
        /// The number of the first usable element whose text holds the given text, else of the
        /// first one below a line that holds it (an entry under its label), or 0.
        /// </summary>
        public int Find(string text, int after = 0)
        {
            var index = _items.FindIndex(after, item => item.Text.Contains(text));
            if (index < 0)
            {
                var line = _lines.FindIndex(item => item.Contains(text));
                index = line < 0 ? -1 : _items.FindIndex(after, item => item.Line > line);
            }
            return index + 1;
        }

        public override string ToString()
        {
            return string.Join(Environment.NewLine, _lines);
        }

        private void Add(string text, Action<string> tap)
        {
            Add(text, "tap", argument =>
            {
                tap(argument);
                return true;
            });
        }

        private void Add(string text, string verb, Func<string, bool> act)
        {
            _items.Add((text, verb, act, _lines.Count));
            _lines.Add($"[{_items.Count}] {text}");
        }

        private static bool IsOnScreen(VisualElement element)
        {
            if (!element.IsVisible)
            {
                return false;
            }
            // Nothing lays pages out here, so only a view moved by LayoutTo has a size; a popup
            // placed or moved below the screen's height is off screen.
            var top = element.Bounds.Height > 0 ? element.Bounds.Y : AbsoluteLayout.GetLayoutBounds(element).Y;
            return top < ScreenHeight;
        }

        private void Walk(Element element)
        {
            if (element is VisualElement visual && !IsOnScreen(visual))
            {
                return;
            }
            if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any() && !(element is Image))
            {
                Add($"({string.Join(" ", Texts(view))})", _ => Tap(view));
            }
            switch (element)
            {
                case Label label:
                    var text = label.Text ?? label.FormattedText?.ToString();
                    if (!string.IsNullOrEmpty(text))
                    {
                        _lines.Add(text);
                    }
                    return;
                case Entry entry:
                    Add($"{entry.Placeholder}: \"{entry.Text}\"", "type", text =>
                    {
                        Type(entry, text ?? "");
                        return true;
                    });
                    return;
                case Button button:
                    Add($"<{button.Text}>", _ =>
                    {
                        button.SendPressed();
                        button.SendReleased();
                        button.SendClicked();
                    });
                    return;
                case ImageButton imageButton:
                    Add($"<{Name(imageButton.Source)}>", _ =>
                    {
                        imageButton.SendPressed();
                        imageButton.SendReleased();
                        imageButton.SendClicked();
                    });
                    return;
                case Image image:
                    if (image.GestureRecognizers.Any())
                    {
                        Add($"<{Name(image.Source)}>", _ => Tap(image));
                    }
                    return;
                case Switch @switch:
                    Add($"switch {(@switch.IsToggled ? "on" : "off")}", "toggle", _ =>
                    {
                        @switch.IsToggled = !@switch.IsToggled;
                        return true;
                    });
                    return;
                case Picker picker:
                    var choices = picker.ItemsSource?.Cast<object>().Select(item => Display(item, picker.ItemDisplayBinding)).ToList() ?? picker.Items.ToList();
                    Add($"picker {choices.ElementAtOrDefault(picker.SelectedIndex)} of: {string.Join(" | ", choices.Select((choice, index) => $"{index}={choice}"))}", "pick", text =>
                    {
                        if (!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out var index) || index >= choices.Count)
                        {
                            return false;
                        }
                        picker.SelectedIndex = index;
                        return true;
                    });
                    return;
                case DatePicker datePicker:
                    Add($"date {datePicker.Date:yyyy-MM-dd}", "date", text =>
                    {
                        if (!DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                        {
                            return false;
                        }
                        datePicker.Date = date;
                        return true;
                    });
                    return;
                case ListView listView:
                    WalkList(listView);
                    return;
            }
            foreach (var child in element.LogicalChildren)
            {
                Walk(child);
            }
        }

        private void WalkList(ListView listView)
        {
            if (listView.Header is View header)
            {
                Walk(header);
            }
            var cells = ((ITemplatedItemsView<Cell>)listView).TemplatedItems;
            for (var i = 0; i < cells.Count; i++)
            {
                var index = i;
                var cell = cells[i];
                var texts = cell is ViewCell viewCell ? Texts(viewCell.View) : new[] { (cell as TextCell)?.Text };
                Add($"row: {string.Join(" | ", texts)}", _ => listView.NotifyRowTapped(index, cell));
                if (cell is ViewCell rowCell && HasInput(rowCell.View))
                {
                    Walk(rowCell.View);
                }
                foreach (var action in cell.ContextActions)
                {
                    Add($"  {action.Text}", _ => ((IMenuItemController)action).Activate());
                }
            }
        }

        private static IEnumerable<string> Texts(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return Enumerable.Empty<string>();
            }
            switch (element)
            {
                case Label label:
                    return string.IsNullOrEmpty(label.Text) ? Enumerable.Empty<string>() : new[] { label.Text };
                case Entry entry:
                    return new[] { entry.Text };
                case Switch @switch:
                    return new[] { @switch.IsToggled ? "on" : "off" };
            }
            return element.LogicalChildren.SelectMany(Texts);
        }

        private static bool HasInput(Element element)
        {
            return element is Entry || element is Button || element is Switch || element.LogicalChildren.Any(HasInput);
        }

        private static string Display(object item, BindingBase binding)
        {
            if (binding == null)
            {
                return item?.ToString();
            }
            var label = new Label { BindingContext = item };
            label.SetBinding(Label.TextProperty, new Binding(((Binding)binding).Path));
            return label.Text;
        }

        private static string Name(ImageSource source)
        {
            return (source as FileImageSource)?.File ?? "image";
        }

        private static void Tap(View view)
        {
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
            {
                tap.SendTapped(view);
            }
        }

        /// <summary>
        /// Typing focuses the entry, replaces its text, then leaves it as the keyboard's done key does.
        /// </summary>
        private static void Type(Entry entry, string text)
        {
            var controller = (IVisualElementController)entry;
            controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            entry.Text = text;
            controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            entry.SendCompleted();
        }
    }
}
