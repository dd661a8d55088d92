/*
 * Common base for view models that adds nothing to ReactiveObject's property-change notification.
 */
using ReactiveUI;

namespace pr13.ViewModels;

public class ViewModelBase : ReactiveObject
{
}
