using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// Training course request: the plainest view of what its view model offers.
/// </summary>
public sealed partial class CoursePage : BasePage
{
    public CourseViewModel ViewModel { get; }

    public CoursePage(CourseViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
        ViewModels.Add(viewModel);
    }
}
