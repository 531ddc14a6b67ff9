/*
 * Fixed lookup from VAT rate to register department id, used when building receipt lines. Rates 0,
 * 1, 10 and 20 map to departments 1, 2, 3 and 4. Departments builds a new list on every read, so
 * changes made to it are not kept. Each rate appears once, which is what lets GetOrder use
 * SingleOrDefault.
 */
using System.Collections.Generic;

namespace Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Entities
{
    public class Department
    {
        public int TaxRate { get; set; }
        public int DepartmentId { get; set; }
        public static List<Department> Departments
        {
            get
            {
                return new List<Department>() {

                    new Department()
                    {
                        TaxRate = 0,
                        DepartmentId = 1
                    },
                    new Department()
                    {
                        TaxRate = 1,
                        DepartmentId = 2
                    },
                    new Department()
                    {
                        TaxRate = 10,
                        DepartmentId = 3
                    },
                    new Department()
                    {
                        TaxRate = 20,
                        DepartmentId = 4
                    },
                    };
            }
        }
    }
}
