// TestViewModel imports this namespace, which holds no type (the core's models live in Lornetia.MobileApp.Shared.Models).
namespace Lornetia.MobileApp.Core.Models
{
}
