using System;
using System.Data;
using PribeRex.Spektr.DomainObjects.LoadFile;
using System.IO;
using System.Runtime.Serialization;
using PribeRex.Spektr.DomainObjects.Model;
using System.Security;
using System.Runtime.Serialization.Formatters.Binary;

namespace PribeRex.Spektr.DomainObjects.Utils.Keepers
{
    public static class DataProjectKeeper
    {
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

        public static LoadError Load(string filename, out DataProject holder)
        {
            LoadError result = LoadError.NoError;
            Stream stream = null;
            try
            {
                stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
                IFormatter formatter = new BinaryFormatter();
                holder = (DataProject)formatter.Deserialize(stream);
            }
            catch (VerificationException)
            {
                holder = null;
                result = LoadError.VersionMismatch;
            }
            catch (Exception)
            {
                holder = null;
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
            project = new DataProject();

            FileStrategy strategy = new FileStrategy();
            string fileContent = strategy.LoadFile(fileName);
            if (fileContent == null)
            {
                fileContent = strategy.LastException.ToString();
            }


            string[] Lines = Splitter.GetLines(fileContent);
            string[] splitters = { "\t", " ", ";" };

            DataTable table = DataFormatter.GetSeparatedData(Lines, 0, splitters);

            //Validation
            DataHolder holder;
            bool result = Validation.TryGetHolder(table, out holder);
            result = result && Validation.ValidateTableAndFillData(table, holder);
            if (result)
            {
                project.AddDataHolder(holder);
            }
            return result;
        }

        public enum LoadError
        {
            NoError = 0,
            VersionMismatch = 1,
            Other = 2
        }
    }
}
