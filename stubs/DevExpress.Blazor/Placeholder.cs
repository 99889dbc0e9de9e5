namespace DevExpress.Blazor { }
