/*
 * Saves and loads projects with BinaryFormatter and builds a project from a delimited text file.
 * Save and Load catch their exceptions and report a result instead: a bool for Save and a
 * LoadError for Load. TryOpenText throws when the file cannot be read. Loading uses ProjectBinder,
 * so the stream may name only the model's own types and a short list of common ones.
 */
using System;
using System.Data;
using PribeRex.Spektr.DomainObjects.LoadFile;
using System.IO;
using System.Runtime.Serialization;
using PribeRex.Spektr.DomainObjects.Model;
using System.Security;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace PribeRex.Spektr.DomainObjects.Utils.Keepers
{
    public static class DataProjectKeeper
    {
        /// <summary>
        /// FileMode.Create overwrites an existing file. Any failure returns false, and the stream
        /// is closed either way.
        /// </summary>
        public static bool Save(DataProject project, string filename)
        {
            bool result = true;
            Stream stream = null;
            try
            {
                stream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.Read);
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, project);
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return result;
        }

        /// <summary>
        /// VerificationException comes from DataProject.ValidateOnLoad and becomes VersionMismatch.
        /// A type rejected by the binder, or any other error, becomes Other. project is null on
        /// every failure.
        /// </summary>
        public static LoadError Load(string filename, out DataProject project)
        {
            LoadError result = LoadError.NoError;
            Stream stream = null;
            try
            {
                stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
                IFormatter formatter = new BinaryFormatter { Binder = new ProjectBinder() };
                project = (DataProject)formatter.Deserialize(stream);
            }
            catch (VerificationException)
            {
                project = null;
                result = LoadError.VersionMismatch;
            }
            catch (Exception)
            {
                project = null;
                result = LoadError.Other;
            }
            finally
            {
                if (null != stream)
                    stream.Close();
            }
            return result;
        }

        public static bool TryOpenText(string fileName, out DataProject project)
        {
            // The project is created at the start, so callers get an empty project even when the
            // result is false.
            project = new DataProject();

            FileStrategy strategy = new FileStrategy();
            string fileContent = strategy.LoadFile(fileName);
            if (fileContent == null)
            {
                // Unlike the binary loader, an unreadable file is thrown, either as the strategy's
                // last exception or as FileNotFoundException.
                throw strategy.LastException ?? new FileNotFoundException(null, fileName);
            }


            string[] lines = Splitter.GetLines(fileContent);
            // Fields may be separated by tab, space or semicolon.
            string[] splitters = { "\t", " ", ";" };

            DataTable table = DataFormatter.GetSeparatedData(lines, 0, splitters);

            //Validation
            DataHolder holder;
            bool result = Validation.TryGetHolder(table, out holder);
            // Filling the data runs only if a holder was obtained.
            result = result && Validation.ValidateTableAndFillData(table, holder);
            if (result)
            {
                project.AddDataHolder(holder);
            }
            return result;
        }

        /// <summary>
        /// Lets a project file name only the model's own types and the values, arrays and lists they hold.
        /// </summary>
        private sealed class ProjectBinder : SerializationBinder
        {
            private static readonly Type[] Generics = { typeof(List<>), typeof(KeyValuePair<,>), typeof(Nullable<>) };
            private static readonly Type[] Values = { typeof(string), typeof(Color) };

            /// <summary>
            /// A name that cannot be resolved, or that IsAllowed rejects, throws
            /// SerializationException, which Load reports as Other.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException(typeName);
                return type;
            }

            /// <summary>
            /// Arrays are checked by their element type, so double[] passes. Generic types pass
            /// only as List&lt;&gt;, KeyValuePair&lt;,&gt; or Nullable&lt;&gt; with allowed
            /// arguments: List&lt;MyData&gt; passes, while a Dictionary is rejected. Any other type
            /// must come from the model's assembly, be primitive, or be string or Color.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray) return IsAllowed(type.GetElementType());
                if (type.IsGenericType)
                    return Generics.Contains(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsAllowed);
                return type.Assembly == typeof(DataProject).Assembly || type.IsPrimitive || Values.Contains(type);
            }
        }

        public enum LoadError
        {
            NoError = 0,
            VersionMismatch = 1,
            Other = 2
        }
    }
}
