/*
 * Builds a data-driven request form at runtime. When the page loads, it asks the view model to
 * load its field descriptions and then turns them into controls. The fields are grouped by step,
 * and each group gets a header row with a flag icon and the step name. Each field becomes an input
 * control chosen by its control type, and that control is placed in a form group with a header and
 * a footer. Every input handler writes the user's entry back onto the field object and then calls
 * the view model's OnFieldValueChanged with that field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NorneVex.Controls;
using NorneVex.ViewModels;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Views;
public sealed partial class DynamicRequestPage : BasePage
{
	/// <summary>
	/// Casts the base page's VM, so this throws InvalidCastException if the page is given any other
	/// view model type.
	/// </summary>
	private DynamicRequestViewModel ViewModel => (DynamicRequestViewModel)VM;

	public DynamicRequestPage()
	{
		InitializeComponent();
		Loaded += DynamicRequestPage_Loaded;
	}

	protected override void OnNavigatedFrom(Microsoft.UI.Xaml.Navigation.NavigationEventArgs e)
	{
	}

	/// <summary>
	/// Loaded can be raised more than once, for example each time the page re-enters the visual
	/// tree. When that happens the fields are reloaded and the whole form is rebuilt.
	/// </summary>
	private async void DynamicRequestPage_Loaded(object sender, RoutedEventArgs e)
	{
		await ViewModel.LoadFieldsAsync();
		// Runs only after LoadFieldsAsync has finished, so DynamicFields is already filled when
		// the form is built from it.
		BuildDynamicForm();
	}

	/// <summary>
	/// Expects DynamicContainer to hold a StackPanel as its Content. If the container is null or
	/// holds anything else, nothing is built.
	/// </summary>
	private void BuildDynamicForm()
	{
		if (DynamicContainer?.Content is not StackPanel parentStack)
			return;

		// Clearing first means a rebuild on a later Loaded replaces the earlier controls instead
		// of adding a second copy.
		parentStack.Children.Clear();

		if (ViewModel.DynamicFields.Count == 0)
			return;

		// Group by StepName
		var stepGroups = ViewModel.DynamicFields
			.GroupBy(f => f.StepName ?? "General");

		// GroupBy keeps the order in which each step first appears in DynamicFields, so steps and
		// the fields inside them are shown in source order. Fields with a null StepName all go
		// under "General".
		foreach (var stepGroup in stepGroups)
		{
			// Create a container for this step
			var stepContainer = new StackPanel
			{
				Spacing = 12,
				Margin = new Thickness(0, 0, 0, 16)
			};

			// Add step header with icon
			var stepHeaderGrid = new Grid
			{
				Margin = new Thickness(0, 0, 0, 8)
			};
			// The Auto column sizes itself to the icon, and the star column gives the step title
			// all the remaining width.
			stepHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			stepHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

			var stepIcon = new NorneVex.Controls.IconControl
			{
				Kind = Microsoft.Maui.Controls.LineAwesomeIcons.FlagSolid,
				Size = 28,
				Color = "#E94E1B",
				VerticalAlignment = VerticalAlignment.Center,
				Margin = new Thickness(0, 0, 12, 0)
			};
			Grid.SetColumn(stepIcon, 0);


			var stepHeader = new TextBlock
			{
				Text = stepGroup.Key,
				FontSize = 18,
				FontWeight = Microsoft.UI.Text.FontWeights.Bold,
				Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["PrimaryText"],
				VerticalAlignment = VerticalAlignment.Center
			};
			Grid.SetColumn(stepHeader, 1);

			stepHeaderGrid.Children.Add(stepIcon);
			stepHeaderGrid.Children.Add(stepHeader);

			stepContainer.Children.Add(stepHeaderGrid);

			// Add fields for this step
			AddGroupContainer(stepContainer, stepGroup.Key, stepGroup);
			Grid.SetRow(stepContainer, parentStack.Children.Count);
			parentStack.Children.Add(stepContainer);
		}
	}

	/// <summary>
	/// Adds one wrapped input control to parentStack for each field, in group order. Each handler
	/// captures its own field object, so edits update that DTO directly. The stepName parameter is
	/// not read.
	/// </summary>
	private void AddGroupContainer(StackPanel parentStack, string stepName, IGrouping<string, DynamicFieldDto> group)
	{
		foreach (var field in group)
		{
			UIElement? inputElement = null;

			// ControlType is matched case-insensitively because it is lowercased first. A null or
			// unknown type goes to the default branch.
			switch (field.ControlType?.ToLower())
			{
				case "textbox":
					var textBox = new TextBox
					{
						PlaceholderText = field.Placeholder ?? field.Label,
						Text = field.Value ?? string.Empty,
						TextWrapping = Microsoft.UI.Xaml.TextWrapping.Wrap,
						AcceptsReturn = false,
						MinHeight = 48
					};

					textBox.TextChanged += (s, e) =>
					{
						field.Value = textBox.Text;
						ViewModel.OnFieldValueChanged(field);
					};
					inputElement = textBox;
					break;

				case "textarea":
					var textArea = new TextBox
					{
						PlaceholderText = field.Placeholder ?? field.Label,
						Text = field.Value ?? string.Empty,
						TextWrapping = Microsoft.UI.Xaml.TextWrapping.Wrap,
						AcceptsReturn = true,
						MinHeight = 100
					};

					textArea.TextChanged += (s, e) =>
					{
						field.Value = textArea.Text;
						AdjustTextBoxHeight(textArea);
						ViewModel.OnFieldValueChanged(field);
					};
					inputElement = textArea;
					break;

				case "combobox":
				// Both spellings build the same picker.
				case "combox": // Handle typo from backend
					var comboBox = new NorneVex.Controls.PickerFormGroup
					{
						Placeholder = field.Placeholder ?? field.Label
					};

					// The value is set before the options are added. The loop then sets it again
					// only when an option value equals field.Value exactly.
					comboBox.Value = field.Value ?? string.Empty;

					if (field.Options != null)
					{
						foreach (var option in field.Options)
						{
							comboBox.ItemsSource.Add(new NorneVex.Controls.PickerFormItem
							{
								Text = option.Text,
								Value = option.Value
							});

							// Set initial selection based on field value
							if (option.Value == field.Value)
							{
								comboBox.Value = option.Value;
							}
						}
					}

					comboBox.ValueChanged += (s, v) =>
					{
						// Only the first selected item is kept. An empty selection stores null.
						field.Value = v.FirstOrDefault()?.Value;
						ViewModel.OnFieldValueChanged(field);
					};

					// Each time the picker opens, the view model first loads options for this
					// field, and only then is the sheet shown.
					comboBox.RequestOptions = async (s, sf) =>
					{
						await ViewModel.RequestOptionsCommand.ExecuteAsync(field);
						await comboBox.ShowAsync(s, sf);
					};

					inputElement = comboBox;
					break;

				case "datetime":
					// The stored value is tried first as day/month/year under the invariant
					// culture, then with current-culture parsing. If both fail, the current time
					// is used. Null or unparsable text never throws here.
					var datePicker = new NorneVex.Controls.DatePickerFormGroup
					{
						Date = DateTime.TryParseExact(field.Value, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt) || DateTime.TryParse(field.Value, out dt) ? dt : DateTime.Now
					};

					datePicker.RequestOptions = async (s, sg) =>
					{
						var date = await new NorneVex.Controls.DatePickerSheet(datePicker.Date).ShowAsync(s, sf: sg);
						// A default DateTime result is ignored, leaving the field and the shown
						// date unchanged. A chosen date is stored back in the same dd/MM/yyyy form
						// that the parse above expects.
						if (date != default)
						{
							datePicker.Date = date;
							field.Value = date.ToString("dd/MM/yyyy");
							ViewModel.OnFieldValueChanged(field);
						}
					};

					inputElement = datePicker;
					break;

				case "dropdown":
					// Binds straight to the option DTOs. DisplayMemberPath shows Text and
					// SelectedValuePath uses Value, so the selection handler can read Value from
					// the selected DynamicRequestOptionDto.
					var dropdown = new ComboBox
					{
						Header = field.Label,
						Height = 48,
						ItemsSource = field.Options,
						DisplayMemberPath = "Text",
						SelectedValuePath = "Value",
						PlaceholderText = field.Placeholder ?? "Select an option"
					};

					// Set initial selection based on field value
					if (!string.IsNullOrEmpty(field.Value) && field.Options != null)
					{
						// The initial selection is the first option whose Value equals the stored
						// value. If none match, nothing is selected.
						var option = field.Options.FirstOrDefault(o => o.Value == field.Value);
						if (option != null)
						{
							dropdown.SelectedItem = option;
						}
					}

					dropdown.SelectionChanged += (s, e) =>
					{
						// A cleared selection leaves SelectedItem null, so field.Value keeps its
						// last value.
						if (dropdown.SelectedItem is DynamicRequestOptionDto option)
						{
							field.Value = option.Value;
							ViewModel.OnFieldValueChanged(field);
						}
					};

					inputElement = dropdown;
					break;

				case "checkbox":
					var stackLayout = new StackPanel
					{
						Orientation = Microsoft.UI.Xaml.Controls.Orientation.Horizontal,
						Spacing = 8
					};

					// bool.TryParse ignores case. "true" and "True" give a checked box, while
					// null, empty or any other text gives an unchecked one.
					var checkBox = new CheckBox
					{
						IsChecked = bool.TryParse(field.Value, out bool isChecked) && isChecked
					};

					var checkBoxLabel = new TextBlock
					{
						Text = field.Label,
						TextWrapping = Microsoft.UI.Xaml.TextWrapping.Wrap,
						VerticalAlignment = VerticalAlignment.Center,
						MaxWidth = 200
					};

					// The value is written as lowercase "true" or "false". That form parses back
					// to the same state the next time the form is built.
					checkBox.Checked += (s, e) =>
					{
						field.Value = "true";
						ViewModel.OnFieldValueChanged(field);
					};

					checkBox.Unchecked += (s, e) =>
					{
						field.Value = "false";
						ViewModel.OnFieldValueChanged(field);
					};

					stackLayout.Children.Add(checkBox);
					stackLayout.Children.Add(checkBoxLabel);
					inputElement = stackLayout;
					break;

				case "multiselect":
					var multiSelectPanel = new StackPanel { Spacing = 8 };

					// The stored value is a comma-separated list, and empty entries are dropped.
					// For example, "a,,b" gives ["a", "b"]. An option value that itself contains a
					// comma would be split into separate entries.
					var selectedOptions = string.IsNullOrEmpty(field.Value)
						? new List<string>()
						: field.Value.Split(',', StringSplitOptions.RemoveEmptyEntries).ToList();


					if (field.Options != null)
					{
						foreach (var option in field.Options)
						{
							// All option boxes of this field share the selectedOptions list. Each
							// change updates that list and rejoins it into field.Value, so the
							// order follows the order in which options were ticked.
							var optionCheckBox = new CheckBox
							{
								Content = option.Text,
								IsChecked = selectedOptions?.Contains(option.Value) ?? false
							};

							optionCheckBox.Checked += (s, e) =>
							{
								// These guards prevent duplicate entries, and they skip the change
								// notice when the list already matches the box.
								if (!selectedOptions.Contains(option.Value))
								{
									selectedOptions.Add(option.Value);
									field.Value = string.Join(",", selectedOptions);
									ViewModel.OnFieldValueChanged(field);
								}
							};

							optionCheckBox.Unchecked += (s, e) =>
							{
								if (selectedOptions.Contains(option.Value))
								{
									selectedOptions.Remove(option.Value);
									field.Value = string.Join(",", selectedOptions);
									ViewModel.OnFieldValueChanged(field);
								}
							};

							multiSelectPanel.Children.Add(optionCheckBox);
						}
					}

					inputElement = multiSelectPanel;
					break;

				case "dateofwork":
					var gridDateOfWork = new Grid
					{
						Margin = new Thickness(0, 0, 0, 24),
						ColumnDefinitions =
						{
							new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
							new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
							new ColumnDefinition { Width = GridLength.Auto }
						}
					};


					// The two pickers start at now and now plus one day, and the stored range is
					// not read here. A chosen date is written to ReadOnlyDaysFrom or
					// ReadOnlyDaysTo.
					var datePicker1 = new NorneVex.Controls.DatePickerFormGroup
					{
						Date = DateTime.Now
					};

					datePicker1.RequestOptions = async (s, sf) =>
					{
						var date = await new NorneVex.Controls.DatePickerSheet(datePicker1.Date).ShowAsync(s);
						if (date != default)
						{
							datePicker1.Date = date;
							field.ReadOnlyDaysFrom = date.ToString("dd/MM/yyyy");
						}

						// This runs even when the sheet returns a default date, so the view model
						// is notified whether or not a date was chosen.
						ViewModel.OnFieldValueChanged(field);
					};

					var datePicker2 = new NorneVex.Controls.DatePickerFormGroup
					{
						Date = DateTime.Now.AddDays(1)
					};

					datePicker2.RequestOptions = async (s, sf) =>
					{
						var date = await new NorneVex.Controls.DatePickerSheet(datePicker2.Date).ShowAsync(s);
						if (date != default)
						{
							datePicker2.Date = date;
							field.ReadOnlyDaysTo = date.ToString("dd/MM/yyyy");
						}

						ViewModel.OnFieldValueChanged(field);
					};

					Grid.SetColumn(datePicker1, 0);
					gridDateOfWork.Children.Add(datePicker1);

					Grid.SetColumn(datePicker2, 1);
					gridDateOfWork.Children.Add(datePicker2);

					// Shows ReadOnlyDaysCount as it was when the form was built. Nothing in this
					// page updates the box after a date is picked.
					var daysBox = new NorneVex.Controls.TextBoxForFormGroup
					{
						IsReadOnly = true,
						Placeholder = "Days",
						Value = field.ReadOnlyDaysCount?.ToString(),
						Margin = new Thickness(16, 16, 0, 0)
					};

					Grid.SetColumn(daysBox, 2);
					gridDateOfWork.Children.Add(daysBox);

					inputElement = gridDateOfWork;
					break;

				case "dateofworkhalfday":
					var halfDayPanel = new StackPanel { Spacing = 4 };
					var halfDayLabel = new TextBlock
					{
						Text = field.Label ?? string.Empty,
						FontWeight = Microsoft.UI.Text.FontWeights.SemiBold,
						Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush(
							global::Windows.UI.Color.FromArgb(255, 45, 55, 72))
					};
					var halfDayBox = new TextBox
					{
						Text = field.Value ?? string.Empty,
						IsReadOnly = field.IsReadOnly,
						Padding = new Thickness(12, 10, 12, 10)
					};
					// Same label and text box layout as the default branch, and it respects
					// field.IsReadOnly.
					halfDayBox.TextChanged += (s, e) => { field.Value = halfDayBox.Text; ViewModel.OnFieldValueChanged(field); };
					halfDayPanel.Children.Add(halfDayLabel);
					halfDayPanel.Children.Add(halfDayBox);
					inputElement = halfDayPanel;
					break;
				case "dateofworkhour":

					// Uses a two-by-two grid. The time pickers sit in column 0 and the read-only
					// hour and minute boxes sit in column 1.
					var gridDateOfWork2 = new Grid
					{
						Margin = new Thickness(0, 0, 0, 24),
						ColumnDefinitions =
						{
							new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
							new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) }
						},
						RowDefinitions =
						{
							new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
							new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
						}
					};

					var timePicker = new TimePicker
					{
						ClockIdentifier = "24HourClock"
					};

					timePicker.SelectedValueChanged += (s, e) =>
					{
						if (timePicker.SelectedTime != null)
						{
							// The hh\:mm format gives zero-padded hours and minutes. For example,
							// 9 hours 5 minutes becomes "09:05", which TimeSpan.TryParse reads
							// back as the same time.
							field.Value = timePicker.SelectedTime.Value.ToString(@"hh\:mm");
							ViewModel.OnFieldValueChanged(field);
						}
					};

					if (TimeSpan.TryParse(field.Value, out var timeSpan))
					{
						timePicker.SelectedTime = timeSpan;
					}

					Grid.SetRow(timePicker, 0);
					gridDateOfWork2.Children.Add(timePicker);

					var timePicker2 = new TimePicker
					{
						ClockIdentifier = "24HourClock"
					};

					timePicker2.SelectedValueChanged += (s, e) =>
					{
						if (timePicker2.SelectedTime != null)
						{
							// This picker also writes to field.Value, so whichever of the two
							// pickers changed last decides the stored value.
							field.Value = timePicker2.SelectedTime.Value.ToString(@"hh\:mm");
							ViewModel.OnFieldValueChanged(field);
						}
					};

					// The second picker is filled from ReadOnlyHoursCount, not from field.Value.
					// It is set only when that text parses as a TimeSpan.
					if (TimeSpan.TryParse(field.ReadOnlyHoursCount, out var timeSpan2))
					{
						timePicker2.SelectedTime = timeSpan2;
					}

					Grid.SetRow(timePicker2, 1);
					gridDateOfWork2.Children.Add(timePicker2);

					var hoursBox = new TextBox
					{
						IsReadOnly = true,
						Text = field.ReadOnlyHoursCount?.ToString(),
						Margin = new Thickness(16, 16, 0, 0),
						PlaceholderText = "Hours",
						MinHeight = 56,
						HorizontalTextAlignment = TextAlignment.Center
					};

					var minutesBox = new TextBox
					{
						IsReadOnly = true,
						Text = field.ReadOnlyMinutesCount?.ToString(),
						Margin = new Thickness(16, 16, 0, 0),
						PlaceholderText = "Mins",
						MinHeight = 56,
						HorizontalTextAlignment = TextAlignment.Center
					};

					// These boxes are read-only to the user. The handlers copy any text that code
					// puts into them back onto the field.
					hoursBox.TextChanged += (s, e) =>
					{
						field.ReadOnlyHoursCount = hoursBox.Text;
						ViewModel.OnFieldValueChanged(field);
					};

					minutesBox.TextChanged += (s, e) =>
					{
						field.ReadOnlyMinutesCount = minutesBox.Text;
						ViewModel.OnFieldValueChanged(field);
					};

					Grid.SetRow(hoursBox, 0);
					Grid.SetColumn(hoursBox, 1);
					gridDateOfWork2.Children.Add(hoursBox);

					Grid.SetRow(minutesBox, 1);
					Grid.SetColumn(minutesBox, 1);
					gridDateOfWork2.Children.Add(minutesBox);

					inputElement = gridDateOfWork2;
					break;

				case "filepicker":
					var filePicker = new NorneVex.Controls.FilePickerFormGroup
					{
						Text = "Upload files",
						Value = field.MediaId
					};

					// Opens a single-file picker that allows any file type. Nothing changes if the
					// user cancels.
					filePicker.Clicked += async (s, e) =>
					{
						var picker = new Windows.Storage.Pickers.FileOpenPicker();
						picker.FileTypeFilter.Add("*");
						var file = await picker.PickSingleFileAsync();
						if (file is not null)
						{
							// The selected file is passed to the media cache in a dictionary keyed
							// by its file name.
							var media = new Dictionary<string, object>
							{
								[file.Name] = file
							};

							var media2 = await ViewModel.MediaCacheService.AddFilesAsync(file.Name, media);
							// Only a successful upload changes MediaId. A failed or null result
							// leaves the previous attachment id in place.
							if (media2?.IsSuccess == true)
							{
								field.MediaId = media2.Value?.Attachment;
								filePicker.Value = field.MediaId;
								ViewModel.OnFieldValueChanged(field);
							}
						}
					};

					inputElement = filePicker;
					break;

				case "employeepicker":
					var employeePicker = new NorneVex.Controls.PickerFormGroup
					{
						Placeholder = field.Placeholder ?? field.Label
					};

					// The view model is given the picker itself, presumably so it can fill that
					// picker's items, and it is awaited before the sheet opens.
					employeePicker.RequestOptions = async (s, sf) =>
					{
						await ViewModel.RequestEmployeesCommand.ExecuteAsync(employeePicker);
						await employeePicker.ShowAsync(s);
					};

					employeePicker.Value = field.Value ?? string.Empty;

					// Search requests are fire-and-forget: the task is discarded, so errors and
					// overlapping queries are not awaited here. The picker and the query text are
					// passed to the command together as a tuple.
					employeePicker.SearchText += (_, query) =>
					{
						_ = ViewModel.RequestEmployeesCommand.ExecuteAsync((employeePicker, query));
					};

					employeePicker.ValueChanged += (s, v) =>
					{
						field.Value = v.FirstOrDefault()?.Value;
						ViewModel.OnFieldValueChanged(field);
					};

					inputElement = employeePicker;
					break;

				case "departmentpicker":
					var departmentPicker = new NorneVex.Controls.PickerFormGroup
					{
						Placeholder = field.Placeholder ?? field.Label
					};

					// Same flow as the employee picker, but it uses the departments command for
					// both opening and searching.
					departmentPicker.RequestOptions = async (s, sf) =>
					{
						await ViewModel.RequestDepartmentsCommand.ExecuteAsync(departmentPicker);
						await departmentPicker.ShowAsync(s);
					};

					departmentPicker.Value = field.Value ?? string.Empty;

					departmentPicker.SearchText += (_, query) =>
						{
							_ = ViewModel.RequestDepartmentsCommand.ExecuteAsync((departmentPicker, query));
						};

					departmentPicker.ValueChanged += (s, v) =>
					{
						field.Value = v.FirstOrDefault()?.Value;
						ViewModel.OnFieldValueChanged(field);
					};

					inputElement = departmentPicker;
					break;

				case "companypicker":
					var companyPicker = new NorneVex.Controls.PickerFormGroup
					{
						Placeholder = field.Placeholder ?? field.Label
					};

					// Same flow as the employee picker, but it uses the companies command for both
					// opening and searching.
					companyPicker.RequestOptions = async (s, sf) =>
					{
						await ViewModel.RequestCompaniesCommand.ExecuteAsync(companyPicker);
						await companyPicker.ShowAsync(s);
					};

					companyPicker.Value = field.Value ?? string.Empty;

					companyPicker.SearchText += (_, query) =>
						{
							_ = ViewModel.RequestCompaniesCommand.ExecuteAsync((companyPicker, query));
						};

					companyPicker.ValueChanged += (s, v) =>
					{
						field.Value = v.FirstOrDefault()?.Value;
						ViewModel.OnFieldValueChanged(field);
					};

					inputElement = companyPicker;
					break;

				default:
					// Default fallback: label + plain textbox
					var fallbackPanel = new StackPanel { Spacing = 4 };
					var fallbackLabel = new TextBlock
					{
						Text = field.Label ?? string.Empty,
						FontWeight = Microsoft.UI.Text.FontWeights.SemiBold,
						Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush(
							global::Windows.UI.Color.FromArgb(255, 45, 55, 72))
					};
					var fallbackBox = new TextBox
					{
						Text = field.Value ?? string.Empty,
						IsReadOnly = field.IsReadOnly,
						Padding = new Thickness(12, 10, 12, 10)
					};
					fallbackBox.TextChanged += (s, e) => { field.Value = fallbackBox.Text; ViewModel.OnFieldValueChanged(field); };
					fallbackPanel.Children.Add(fallbackLabel);
					fallbackPanel.Children.Add(fallbackBox);
					inputElement = fallbackPanel;
					break;
			}

			if (inputElement != null)
			{
				// If the input is already a FormGroup, the pattern binds formGroup to that same
				// object. Otherwise a new icon text-box form group is created to wrap it.
				if (inputElement is not NorneVex.Controls.FormGroup formGroup)
					formGroup = new NorneVex.Controls.TextBoxWithIconFormGroup
					{
						Icon = Microsoft.Maui.Controls.LineAwesomeIcons.BoxSolid
					};

				// Any DateOfWorkFormGroup input is given a new, empty DateOfWorkFormGroup as its
				// wrapper.
				if (inputElement is NorneVex.Controls.DateOfWorkFormGroup)
				{
					formGroup = new NorneVex.Controls.DateOfWorkFormGroup();

				}

				if (formGroup is NorneVex.Controls.TextBoxWithIconFormGroup wI)
				{
					// The icon is worked out from the field's icon name, or an empty string if it
					// has none, together with its control type. This replaces the BoxSolid icon
					// set when the wrapper was created.
					wI.Icon = Lornetia.MobileApp.Shared.Extensions.ObjectExtensions.ToIconsKind(field.Icon ?? string.Empty, field.ControlType);
				}

				if (formGroup is NorneVex.Controls.DateOfWorkFormGroup dG)
				{
					dG.Icon = Lornetia.MobileApp.Shared.Extensions.ObjectExtensions.ToIconsKind(field.Icon ?? string.Empty, field.ControlType);
					// Copies the stored range and day count so the date-of-work wrapper can show
					// them. A null count becomes an empty string.
					dG.DateFrom = field.ReadOnlyDaysFrom;
					dG.DateTo = field.ReadOnlyDaysTo;
					dG.Days = field.ReadOnlyDaysCount?.ToString() ?? string.Empty;
				}

				formGroup.Header = field.Label ?? string.Empty;
				// Both halves use the same ValidationRequired text with different words replaced.
				// When it is null, the footer is "Required" followed by two spaces for a required
				// field, and just two spaces otherwise.
				formGroup.Footer = $"{field.ValidationRequired?.Replace("required if", "Required") ?? (field.IsRequired ? "Required" : string.Empty)}  {field.ValidationRequired?.Replace("enablehide if", "hidden") ?? ""}";
				formGroup.Body = inputElement;

				formGroup.Margin = new Thickness(0, 8, 0, 0);

				// The wrapper is appended after the step header and any earlier fields of the same
				// step.
				Grid.SetRow(formGroup, parentStack.Children.Count);
				parentStack.Children.Add(formGroup);
			}
		}
	}

	/// <summary>
	/// Counts lines by splitting the text on '\n'. Null text counts as one line.
	/// </summary>
	private void AdjustTextBoxHeight(TextBox textBox)
	{
		var lines = textBox.Text?.Split('\n').Length ?? 1;
	}
}
