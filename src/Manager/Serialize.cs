using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml.Serialization;

namespace TalnoNor.Manager
{
    /// <summary>
    /// Every method swallows its exceptions. The deserializers and JSON serializers return null on
    /// any failure, including null input.
    /// </summary>
    public class Serialize
    {
        /// <summary>
        /// Deserialize object from Json string
        /// </summary>
        /// <typeparam name="T">обычно используется для сериализуемых объектов</typeparam>
        /// <param name="strData">Соохранение данных из строки формата Json в обьект</param>
        /// <returns>Объект указаного класса</returns>
        public static T DeserializeJson<T>(string strData) where T : class
        {
            try
            {
                // DataContractJsonSerializer expects UTF-8 or UTF-16 input, so the string is
                // encoded as UTF-8.
                MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strData)); //Для строки
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T)); //Класс сериализации и десериализации объекта |
                T jsonResponse = (T)serializer.ReadObject(stream);
                stream.Close();

                return jsonResponse;
            }
            catch (Exception)
            {
                return null;
            }
        }
        public static T DeserializeJson<T>(byte[] data) where T : class
        {
            try
            {
                MemoryStream stream = new MemoryStream(data);
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T)); //Класс сериализации и десериализации объекта |
                T jsonResponse = (T)serializer.ReadObject(stream);
                stream.Close();

                return jsonResponse;
            }
            catch (Exception)
            {
                return null;
            }
        }
        public static string SerializeJsonToString<T>(T t)
        {
            try
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));//Класс сериализации и десериализации объекта |
                MemoryStream stream = new MemoryStream();
                serializer.WriteObject(stream, t);

                // DataContractJsonSerializer writes UTF-8 by default, so decoding with UTF8 gives
                // back the same text. ToArray copies only the written bytes.
                string jsonString = Encoding.UTF8.GetString(stream.ToArray());
                stream.Close();
                return jsonString;
            }
            catch (Exception)
            {
                return null;
            }
        }
        public static byte[] SerializeJsonToByte<T>(T t)
        {
            try
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));//Класс сериализации и десериализации объекта |
                MemoryStream stream = new MemoryStream();
                serializer.WriteObject(stream, t);

                byte[] jsonByte = stream.ToArray();
                stream.Close();
                return jsonByte;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Десериализация объекта из строки Xml
        /// </summary>
        /// <typeparam name="T">Тип объека, который хотим получить на выходе</typeparam>
        /// <param name="xmlString">Xml строка</param>
        /// <returns></returns>
        public static T DeserializeFromXmlString<T>(string xmlString) where T : class
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (TextReader reader = new StringReader(xmlString))
                {
                    return (T)serializer.Deserialize(reader);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Serilization object to XML
        /// </summary>
        /// <typeparam name="T">TypeOfObject</typeparam>
        /// <param name="dataForXml">Data for serialize</param>
        /// <param name="filePath">File path</param>
        public static void SerializeXMLToFile<T>(T dataForXml, string filePath)
        {
            try
            {
                // The XML is written to memory first, in the UTF-8 without a byte order mark that
                // File.CreateText writes, so a failed serialization leaves an existing file as it
                // was. The caller still gets no signal of a failure.
                MemoryStream stream = new MemoryStream();
                using (TextWriter writer = new StreamWriter(stream, new UTF8Encoding(false, true)))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(writer, dataForXml);
                    writer.Flush();
                    File.WriteAllBytes(filePath, stream.ToArray());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Получение подстроки строки str, начиная с позиции position,
        /// начало подстроки начинается со вхождения строки starttext и
        /// отсекает хвост от первого появления finishtext
        /// </summary>
        /// <param name="str">Строка</param>
        /// <param name="starttext">Начало подстроки</param>
        /// <param name="finishtext">Конец подстроки</param>
        /// <param name="position">Позиция в строке с которой начать поиск</param>
        /// <returns>Подстрока</returns>
        public static string SearchText(string str, string starttext, string finishtext, int position)
        {
            // Returns the text between starttext and the next finishtext, searching from position.
            // Example: str "a[b]c", "[", "]", position 0 gives start 1 and finish 3, so
            // Substring(2, 1) returns "b". If finishtext is missing, finish is -1 and the negative
            // length throws, so the result is an empty string, the same as when starttext is
            // missing. IndexOf(string, int) compares using the current culture.
            try
            {
                int start = str.IndexOf(starttext, position);
                if (start == -1)
                    return String.Empty;
                int finish = str.IndexOf(finishtext, start + starttext.Length);
                return str.Substring(start + starttext.Length, finish - start - starttext.Length);
            }
            catch (Exception)
            {
            }
            return String.Empty;
        }
    }
}
