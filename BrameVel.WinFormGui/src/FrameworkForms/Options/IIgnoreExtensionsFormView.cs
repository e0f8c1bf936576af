/*
 * A controller adds extension descriptors one by one, binds them, and reads them back by index up
 * to the count.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IIgnoreExtensionsFormView
    {
        void AddExtensionDescriptor(IgnoreExtensionsFormController.ExtensionDescriptor extension);
        int CountExtensionDescriptors();
        IgnoreExtensionsFormController.ExtensionDescriptor GetExtensionDescriptor(int index);
        void BindData();
    }
}
