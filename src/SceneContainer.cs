/*
 * A Container for one scene that keeps a link to the project-wide container.
 */
namespace ElleLia.Core.Architecture.Logic
{
    public class SceneContainer : Container
    {
        public SceneContainer(ProjectContainer p_project)
        {
            Project = p_project;
        }

        public ProjectContainer Project { get; }
    }
}
