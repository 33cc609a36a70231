// Stand-in for the maker's XML file reader (Siemens.VirtualCommisioning.Utilities): deserializes
// a file with XmlSerializer while validating it against a schema embedded in the caller's assembly.
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Siemens.SAF.Libraries.Infrastructure.BTrace;

namespace Siemens.VirtualCommisioning.Utilities
{
    public class VCXmlFileDataSerializer<T>
    {
        private readonly string _path;
        private readonly string _xsdName;
        private readonly Type _type;

        /// <param name="path">The XML file.</param>
        /// <param name="xsdName">The schema's name among the embedded resources of type's assembly.</param>
        /// <param name="type">A type of the assembly that embeds the schema.</param>
        public VCXmlFileDataSerializer(string path, string xsdName, Type type)
        {
            _path = path;
            _xsdName = xsdName;
            _type = type;
        }

        public T SerializationObj { get; private set; }

        /// <summary>
        /// Reads and validates the file; false and a trace on a missing, unreadable or invalid file.
        /// </summary>
        public bool ReadData()
        {
            try
            {
                var assembly = _type.Assembly;
                string resourceName = assembly.GetManifestResourceNames().FirstOrDefault(name => name.EndsWith(_xsdName, StringComparison.Ordinal));
                if (resourceName == null)
                {
                    VCTracer.Text(SLBTraceLevelProvider.Err(), "schema {0} is not embedded", _xsdName);
                    return false;
                }

                var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
                using (Stream schemaStream = assembly.GetManifestResourceStream(resourceName))
                {
                    settings.Schemas.Add(XmlSchema.Read(schemaStream, null));
                }

                // Without a handler every validation error throws XmlSchemaValidationException.
                using (XmlReader reader = XmlReader.Create(_path, settings))
                {
                    SerializationObj = (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }

                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is XmlException || ex is XmlSchemaException || ex is InvalidOperationException)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "can't read {0}: {1}", _path, ex.Message);
                return false;
            }
        }
    }
}
