namespace DravoRia.OrgChart.Models
{
    /// <summary>
    /// 员工
    /// </summary>
    public class Staff
    {
        public string Name { get; set; }
    }
}
