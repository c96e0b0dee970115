using System.Text;

namespace PribeRex.Spektr.GUI.Report
{
    /// <summary>
    /// Предоставляет функции для работы с отчётами.
    /// </summary>
    /// <typeparam name="T">Тип экспортируемой сущности.</typeparam>
    public class ExportProvider<T>
    {
        /// <summary>
        /// Создаёт колонку для таблицы
        /// </summary>
        /// <param name="title">Заголовок колонки</param>
        /// <param name="func">Функция получения значения для столбца</param>
        /// <param name="className">Имя класса стиля для заголовка колонки (css class)</param>
        /// <returns>Колонка таблицы</returns>
        public Column<T> CreateColumn(string title, System.Func<T, int, string> func, string className = "")
        {
            var column = new Column<T>(func)
                             {
                                 Title = title,
                                 ClassName = className
                             };

            return column;
        }

        /// <summary>
        /// Создаёт таблицу на основе набора данных и переданных колонок
        /// </summary>
        /// <param name="items">Набор данных для отображения в таблице</param>
        /// <param name="columns">Набор столбцов для таблицы</param>
        /// <param name="className">Имя класса в таблицы в формате CSS</param>
        /// <returns>Таблица с заданными параметрами</returns>
        public string CreateTable(System.Collections.Generic.IEnumerable<T> items, Column<T>[] columns, string className = "")
        {
            if (columns.Length == 0)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();

            sb.Append("<table class='" + className + "'>");
            sb.Append("<tbody>");
            sb.Append("<tr>");

            foreach (var column in columns)
            {
                sb.Append("<th class='" + column.ClassName + "'><strong>" + column.Title + "</strong></th>");
            }

            sb.Append("</tr>");

            var rowNumber = 0;
            foreach (var item in items)
            {
                sb.Append("<tr>");

                foreach (var column in columns)
                {
                    sb.Append("<td>" + column.GetValue(item, rowNumber) + "</td>");
                }

                sb.Append("</tr>");

                rowNumber++;
            }

            sb.Append("</tbody>");
            sb.Append("</table>");

            return sb.ToString();
        }
    }
}
