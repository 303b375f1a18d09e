// Stand-in for the maker's separate charting product (ValmeMex.Graph.WPF30), which the chart
// samples use and which no registry serves. It holds only the types and members the samples call.
