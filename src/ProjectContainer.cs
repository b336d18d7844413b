/*
 * A Container that also holds a separate Container for databases.
 */
namespace ElleLia.Core.Architecture.Logic
{
    public class ProjectContainer : Container
    {
        public Container Databases { get; } = new Container();
    }
}
