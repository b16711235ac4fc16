/*
 * Shows an employee's details from a bound model. Assigning Employee triggers
 * OnEmployeePropertyChanged, which calls SetData. SetData copies the English name, slogan,
 * personnel number and photo text into dependency properties with private setters, ready for
 * template binding. HasAvatar is chosen from whether the photo text is empty. Assigning the same
 * model instance again does not raise the change callback, so changes made inside an existing
 * model appear only when SetData is called directly.
 */
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Controls;

/// <summary>
/// Displays name, slogan, personnel number and optional photo derived from the bound Employee.
/// </summary>
public sealed class EmployeeAvatar : Control
{
    #region Employee
    public EmployeeModel Employee
    {
        get => (EmployeeModel)GetValue(EmployeeProperty);
        set => SetValue(EmployeeProperty, value);
    }

    /// <summary>
    /// The callback fires when a different model is assigned, including null. A null assignment
    /// reaches SetData and returns without changing anything.
    /// </summary>
    public static readonly DependencyProperty EmployeeProperty =
        DependencyProperty.Register(nameof(Employee), typeof(EmployeeModel), typeof(EmployeeAvatar), new PropertyMetadata(default(EmployeeModel), OnEmployeePropertyChanged));
    #endregion

    #region EmployeeName
    public string EmployeeName
    {
        get => (string)GetValue(EmployeeNameProperty);
        // The private setter means only this class writes the name, so outside code can read and
        // bind to it but not assign it.
        private set => SetValue(EmployeeNameProperty, value);
    }

    public static readonly DependencyProperty EmployeeNameProperty =
        DependencyProperty.Register(nameof(EmployeeName), typeof(string), typeof(EmployeeAvatar), new PropertyMetadata(default(string)));
    #endregion

    #region Slogan
    public string Slogan
    {
        get => (string)GetValue(SloganProperty);
        private set => SetValue(SloganProperty, value);
    }

    public static readonly DependencyProperty SloganProperty =
        DependencyProperty.Register(nameof(Slogan), typeof(string), typeof(EmployeeAvatar), new PropertyMetadata(default(string)));
    #endregion

    #region EmployeeNumber
    public string EmployeeNumber
    {
        get => (string)GetValue(EmployeeNumberProperty);
        private set => SetValue(EmployeeNumberProperty, value);
    }

    public static readonly DependencyProperty EmployeeNumberProperty =
        DependencyProperty.Register(nameof(EmployeeNumber), typeof(string), typeof(EmployeeAvatar), new PropertyMetadata(default(string)));
    #endregion


    #region AvatarUrl
    public string AvatarUrl
    {
        set => SetValue(AvatarUrlProperty, value);
    }

    public static readonly DependencyProperty AvatarUrlProperty =
        DependencyProperty.Register(nameof(AvatarUrl), typeof(string), typeof(EmployeeAvatar), new PropertyMetadata(default(string)));
    #endregion

    #region HasAvatar
    /// <summary>
    /// Has only a setter and defaults to false, so a card with no model yet reports no photo.
    /// </summary>
    public bool HasAvatar
    {
        set => SetValue(HasAvatarProperty, value);
    }

    public static readonly DependencyProperty HasAvatarProperty =
        DependencyProperty.Register(nameof(HasAvatar), typeof(bool), typeof(EmployeeAvatar), new PropertyMetadata(false));
    #endregion

    public EmployeeAvatar()
    {

    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
    }

    /// <summary>
    /// A null Employee leaves the previously shown values in place rather than clearing them.
    /// </summary>
    public void SetData()
    {
        if (Employee == null)
            return;

        // If Name is null, the null-conditional access gives null instead of throwing, so
        // EmployeeName becomes null.
        EmployeeName = Employee.Name?.English;
        Slogan = Employee.Slogan;
        EmployeeNumber = Employee.EmployeeNumber;


       // When there is no photo text, AvatarUrl keeps its previous value; templates should rely on
       // HasAvatar to decide visibility.
       if(!string.IsNullOrEmpty(Employee.AvatarUrl))
       {
            HasAvatar = true;
            AvatarUrl = Employee.AvatarUrl;
       }
       else
       {
            // For example, a model whose AvatarUrl is "" sets HasAvatar to false and leaves the
            // previous employee's AvatarUrl in place.
            HasAvatar = false;
       }
 
    }

    private static void OnEmployeePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // This cast holds because the callback is registered only on EmployeeAvatar's
        // EmployeeProperty.
        EmployeeAvatar avatar = (EmployeeAvatar)d;

        avatar.SetData();
    }
}
