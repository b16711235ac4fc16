namespace NorneVex.Views
{
    public sealed partial class AssignCoursePage : global::NorneVex.Controls.BasePage
    {
        public global::NorneVex.ViewModels.AssignCourseViewModel ViewModel
        {
            get;
        }

        public AssignCoursePage()
        {
            // Builds the layout declared in XAML; must run before its elements are used.
            this.InitializeComponent();
        }

        /// <summary>
        /// The page shows the view model the app creates for it.
        /// </summary>
        public AssignCoursePage(global::NorneVex.ViewModels.AssignCourseViewModel viewModel) : this()
        {
            ViewModel = viewModel;
            DataContext = viewModel;
            ViewModels.Add(viewModel);
        }
    }
}
