using System.Diagnostics.Contracts;

namespace PribeRex.Spektr.GUI.Report
{
    /// <summary>
    /// Столбец в таблице
    /// </summary>
    /// <typeparam name="T">Тип сущности таблицы</typeparam>
    public class Column<T>
    {
        /// <summary>
        /// Функция для вычисления значения для ячейки
        /// </summary>
        private readonly System.Func<T, int, string> _getValueFunc;

        /// <summary>
        /// Заголовок
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Имя класса стиля
        /// </summary>
        public string ClassName { get; set; }

        /// <summary>
        /// Инициализирует экземпляр класса <see cref="Column{T}"/>
        /// </summary>
        /// <param name="func">Функция для вычисления значения для ячейки</param>
        public Column(System.Func<T, int, string> func)
        {
            _getValueFunc = func;
        }

        /// <summary>
        /// Получает значение для ячейки таблицы в указанной строке
        /// </summary>
        /// <param name="item">Текущий объект строки</param>
        /// <param name="rowIndex">Индекс строки (начиная с 0)</param>
        /// <returns>Значение для ячейки таблицы</returns>
        [Pure]
        public string GetValue(T item, int rowIndex)
        {
            return _getValueFunc(item, rowIndex);
        }
    }
}
