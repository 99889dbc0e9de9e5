namespace Lib_Common { }
