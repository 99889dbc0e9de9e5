/*
 * Database entry with numeric id, name, connection string and primary flag; Brand.Db looks these
 * up by id.
 */
namespace App_ConsoleDx.Models;

using System.ComponentModel.DataAnnotations;

public class DaltatixDatabase
{
    public short DatabaseId { get; set; }
    public string DbName { get; set; }
    public string ConString { get; set; }
    public bool IsPrimary { get; set; }
}
