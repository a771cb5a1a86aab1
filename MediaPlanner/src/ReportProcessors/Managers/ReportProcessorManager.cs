using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Solrovan.SolrovanEnvironment;

namespace MediaPlanner.ReportProcessors.Managers
{
    /// <summary>
    /// Менеджер обработчиков отчетов типа параметрического акт
    /// </summary>
    public class ReportProcessorManager : IReportProcessorManager
    {
        //директория, в которой хранятся обработчики
        private const string PROCESSORS_DIR_NAME = "MpReportProcessors";


        #region Singleton

        private static object _instanceLock = new Object();
        private static ReportProcessorManager _instance;
        /// <summary>
        /// Double-checked locking. The outer check skips the lock once the instance exists. The
        /// inner check stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static ReportProcessorManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new ReportProcessorManager();
                        }
                    }
                }
                return _instance;
            }
        }

        private ReportProcessorManager()
        {
        }

        #endregion

        /// <summary>
        ///     Возвращает имена доступных обработчиков
        /// </summary>
        public List<string> GetAvailableProcessors()
        {
            string dir = GetProcessorsDirectory();
            // A missing plugin folder gives an empty list rather than an exception.
            if (!Directory.Exists(dir))
            {
                return new List<string>();
            }

            List<string> res = new List<string>();
            //перебираем все подкаталоги в каталоге плагинов
            foreach (string subDir in Directory.GetDirectories(dir))
            {
                string processorName = Path.GetFileName(subDir);
                //смотрим содержится ли в подкаталоге сборка, совпадающая по имени с подкаталогом
                string assFile = Path.Combine(subDir, String.Format("{0}.dll", processorName));
                if (File.Exists(assFile))
                {
                    res.Add(processorName);
                }
            }

            return res;
        }

        /// <summary>
        ///     Создает отчет в случае успешного выполнения. <br/>
        ///     В случае, если что-то пошло не так, выбрасывает исключение с описанием проблемы;
        /// </summary>
        public string CreateReportThrow(String processor_name, IMediaPlannerComponent component, int mediaplan_id, ReportProcessorConfig config, CancellationToken token)
        {
            string processorDir = GetProcessorDirectory(processor_name);
            string assPath = Path.Combine(processorDir, String.Format("{0}.dll", processor_name));
            if (!File.Exists(assPath))
            {
                throw new Exception(String.Format("Processor's assembly '{0}' not exist", assPath));
            }

            // Loading from the same path again returns the assembly already loaded in the
            // AppDomain. It is not reloaded from disk.
            Assembly ass = Assembly.LoadFrom(assPath);
            Type interfaceType = typeof(IReportProcessor);

            // Exactly one type implementing IReportProcessor is required; zero or several types
            // throw. GetTypes throws ReflectionTypeLoadException when some types cannot be loaded.
            List<Type> classes = ass.GetTypes().Where(x => interfaceType.IsAssignableFrom(x)).ToList();

            if (classes.Count == 0)
            {
                throw new Exception(String.Format("Processor assembly '{0}' not contains any classes, that are assignable from IReportProcessor", assPath));
            }

            if (classes.Count > 1)
            {
                throw new Exception(String.Format("Processor assembly '{0}' contains more than one classes, that are assignable from IReportProcessor", assPath));
            }

            Type targetType = classes.First();

            IReportProcessor processor = Activator.CreateInstance(targetType) as IReportProcessor; //стоит заметить, что у класса должен быть конструктор без параметров. Иначе - будет выброшено исключение
            if (processor == null)
            {
                throw new Exception(String.Format("Failed to create instance of IReportProcessor of class '{0}' from assembly '{1}'", targetType.Name, assPath));
            }

            // The processor's result is returned as is. Honouring the token is left to the
            // processor.
            return processor.CreateReport(component, mediaplan_id, config, token);
        }
        

        /// <summary>
        ///     Возвращает директорию, в которой хранятся обработчики
        /// </summary>
        public static string GetProcessorsDirectory()
        {
            // The plugin folder is a sibling of the system path, under its parent directory.
            string appDir = Directory.GetParent(ConfigurationImpl.GetSystemPath()).FullName;
            return Path.Combine(appDir, PROCESSORS_DIR_NAME);
        }

        /// <summary>
        ///     Возвращает директорию, в которой хранится указанный обработчик
        /// </summary>
        public static string GetProcessorDirectory(String processor_name)
        {
            string processorsDir = GetProcessorsDirectory();
            // The name is combined as given, so a name from GetAvailableProcessors maps back to
            // its own subfolder.
            return Path.Combine(processorsDir, processor_name);
        }
    }
}
