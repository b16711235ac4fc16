namespace NorneVex.Controls;

/// <summary>
/// A labelled field of a form; each form group puts its own input under the label.
/// </summary>
public partial class FormGroupBase : UserControl
{
    public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
        nameof(Label), typeof(string), typeof(FormGroupBase), new PropertyMetadata(default(string)));

    public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
        nameof(Text), typeof(string), typeof(FormGroupBase), new PropertyMetadata(default(string)));

    public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
        nameof(Icon), typeof(string), typeof(FormGroupBase), new PropertyMetadata(default(string)));

    public string Label
    {
        get => (string)GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    /// <summary>
    /// The label, under the name some pages give it.
    /// </summary>
    public string Title
    {
        get => Label;
        set => Label = value;
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public string Icon
    {
        get => (string)GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }
}
