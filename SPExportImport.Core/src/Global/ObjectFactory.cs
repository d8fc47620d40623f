/*
 * Resolves T from a new Windsor container built from XML configuration on each call; no container
 * is kept between calls.
 */
using Castle.Windsor;
using Castle.Windsor.Configuration.Interpreters;

namespace SPExportImport.Core.Global
{
    public class ObjectFactory
    {
        /// <summary>
        /// Gets the specified instance.
        /// </summary>
        public static T GetObject<T>()
        {
            IWindsorContainer container = new WindsorContainer(new XmlInterpreter());
            return container.Resolve<T>();
        }
    }
}
