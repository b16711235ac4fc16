/*
 * Supplies two attached properties. Flow mirrors an element's layout when its value changes, and
 * IgnoreFlow keeps a Grid child out of that mirroring. Setting Flow calls OnFlowChanged, which
 * passes the element to ChangeDirection. ChangeDirection picks a handler by the element's type.
 * Most handlers flip the current state rather than apply the requested direction, so each change
 * of Flow mirrors the element once more. A Grid is not changed itself. Its children are passed
 * back into ChangeDirection, using each child's own Flow value.
 */
namespace NorneVex.Controls;

[Bindable]
public partial class ElmentDirection : DependencyObject
{
    public static readonly DependencyProperty FlowProperty =
        DependencyProperty.RegisterAttached("Flow", 
            typeof(ElementFlowDirection), 
            typeof(ElmentDirection), 
            new PropertyMetadata(default(ElementFlowDirection), OnFlowChanged));

    public static readonly DependencyProperty IgnoreFlowProperty = 
        DependencyProperty.RegisterAttached("IgnoreFlow",
            typeof(bool), 
            typeof(ElmentDirection), 
            new PropertyMetadata(default(bool)));

    
    
    public static void SetIgnoreFlow(UIElement element, bool value)
    {
        element.SetValue(IgnoreFlowProperty, value);
    }
    
    public static void SetFlow(UIElement element, ElementFlowDirection value)
	{
        element.SetValue(FlowProperty, value);
    }

    /// <summary>
    /// Returns early when the target is not a UIElement or the new value is not an
    /// ElementFlowDirection, which also covers a cleared value.
    /// </summary>
    private static void OnFlowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not UIElement element || e.NewValue is not ElementFlowDirection dir)
            return;

        ChangeDirection(element, dir);
    }


    /// <summary>
    /// Only the Grid branch uses dir, and only indirectly, through each child's Flow. The order of
    /// the checks matters. TextBox must come before the general Control case to get its
    /// FlowDirection flip. TextBlock is not a Control, so it has its own branch. Any other
    /// FrameworkElement gets only the alignment swap.
    /// </summary>
    private static void ChangeDirection(UIElement element, ElementFlowDirection dir)
    {
        #region GRID
        if (element is Grid grid)
        { 
           ReverseGridChilds(grid);
        }

        #endregion

        #region STACKPANEL
        else if (element is StackPanel stackPanel)
        {
           ReverseStackPanel(stackPanel);
        }
        #endregion

        #region BORDER
        else if (element is Border border)
        {
            ReverseMarginsAndHorizontalAlignment(border);
        }
        #endregion

        #region TEXTBOX
        else if (element is TextBox textBox)
        {
           ReverseTextBoxes(textBox);
           ReverseMarginsAndHorizontalAlignment(textBox);
        }
        #endregion

        #region CONTROLS / BUTTON / CHECKBOX / RADIOBUTTON
        else if (element is Control control)
        {
            ReversePadding(control);
            ReverseMarginsAndHorizontalAlignment(control);
        }
        #endregion

        #region TEXTBLOCK / LINK
        else if (element is TextBlock text)
        {
            ReverseTextBlock(text);
            ReverseMarginsAndHorizontalAlignment(text);
        }
        #endregion

        else
        {
            if (element is FrameworkElement frameworkElement)
                ReverseMarginsAndHorizontalAlignment(frameworkElement);
        }
    }

    /// <summary>
    /// Skips children marked IgnoreFlow. For each other child, it maps the child's own Flow to the
    /// platform FlowDirection. It mirrors the child only when that direction differs from the
    /// grid's. A nested Grid child repeats this for its own children.
    /// </summary>
    private static void ReverseGridChilds(Grid grid)
    {
        foreach (var child in grid.Children)
        {
            if (child is UIElement element)
            {
                var ignoreFlow = (bool)element.GetValue(IgnoreFlowProperty);
                if (ignoreFlow) continue;

                var flow = (ElementFlowDirection)element.GetValue(FlowProperty);

                Microsoft.UI.Xaml.FlowDirection dir = flow == ElementFlowDirection.RightToLeft ? 
                    Microsoft.UI.Xaml.FlowDirection.RightToLeft :
                    Microsoft.UI.Xaml.FlowDirection.LeftToRight;

                if(grid.FlowDirection != dir)
                    ChangeDirection(element, flow);
            }
        }
    }

    /// <summary>
    /// Toggles between the two directions, so the panel's current direction decides the result.
    /// </summary>
    private static void ReverseStackPanel(StackPanel panel)
    {
        panel.FlowDirection = 
            panel.FlowDirection == Microsoft.UI.Xaml.FlowDirection.RightToLeft ? 
            Microsoft.UI.Xaml.FlowDirection.LeftToRight:
            Microsoft.UI.Xaml.FlowDirection.RightToLeft;
    }

    /// <summary>
    /// Changes only HorizontalAlignment: Left becomes Right and Right becomes Left. Stretch and
    /// Center are kept, and for TextBox, TextBlock and Button a centred element returns before any
    /// check.
    /// </summary>
    private static void ReverseMarginsAndHorizontalAlignment(FrameworkElement element)
    {
        if (element is TextBox || element is TextBlock || element is Button)
            if (element.HorizontalAlignment == HorizontalAlignment.Center)
                return;

        if (element.HorizontalAlignment == HorizontalAlignment.Left)
            element.HorizontalAlignment = HorizontalAlignment.Right;

        else if (element.HorizontalAlignment == HorizontalAlignment.Right)
            element.HorizontalAlignment = HorizontalAlignment.Left;
    }

    private static void ReversePadding(Control element)
    {
        // Swaps only the left and right sides. For example, a padding of 4,2,8,2 becomes 8,2,4,2,
        // and top and bottom stay as they are.
        element.Padding = new Thickness(element.Padding.Right, element.Padding.Top, element.Padding.Left, element.Padding.Bottom);
    }

    private static void ReverseTextBoxes(TextBox textBox)
    {
        // Flips the box's FlowDirection, which also reverses the direction of its text.
        textBox.FlowDirection = textBox.FlowDirection == Microsoft.UI.Xaml.FlowDirection.LeftToRight ?
            Microsoft.UI.Xaml.FlowDirection.RightToLeft : Microsoft.UI.Xaml.FlowDirection.LeftToRight;
    }

    private static void ReverseTextBlock(TextBlock text)
    {
        // Left and Right swap; any other alignment, including Center and Justify, is kept.
        text.TextAlignment = text.TextAlignment == TextAlignment.Left ? 
            TextAlignment.Right : text.TextAlignment == TextAlignment.Right ?
            TextAlignment.Left : text.TextAlignment;
    }
}
