// Stands in for the namespaces of Uno.Extensions.Configuration and Uno.Extensions.Navigation (not on the
// package source): PageAnimationTest imports them and uses none of their types.
namespace Uno.Extensions.Configuration
{
}

namespace Uno.Extensions.Navigation
{
}
