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
    }
}
